using UnityEngine;

/// <summary>
/// App Store 決済プラグインの結果. ShopForAppStore casts it to GL_BOUGHT_TYPE, so each member has
/// the value of its GL_BOUGHT_TYPE namesake.
/// </summary>
public enum ASP_BOUGHT_TYPE
{
	SUCCESS = GL_BOUGHT_TYPE.SUCCESS,
	CANCEL = GL_BOUGHT_TYPE.CANCEL,
	ERROR = GL_BOUGHT_TYPE.FAILED,
	TIMEOUT = GL_BOUGHT_TYPE.TIMEOUT,
	ITEM_ID_ERROR = GL_BOUGHT_TYPE.NO_ITEM_ID,
};
