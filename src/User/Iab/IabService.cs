using UnityEngine;
using System;
using System.Runtime.InteropServices;

namespace User.Iab
{ 
	/// <summary>
	/// app StopeMadmax IAB service.
	/// </summary>
	public class IabService
	{
		/// <summary>
		/// 0-n 每个I函IAB 状态
		/// </summary>
		public enum IAB_STATE 
		{
			/// <summary>
			/// States of the flow driven by IabUpdate. NONE is idle; any other value counts as
			/// purchasing in isInPurchasing.
			/// </summary>
			NONE,
			SETUPSTART,
			SETUP,
			INVENTORYSTART,
			INVENTORY,
			PAYLOADSTART,
			PAYLOAD,
			FLOWSTART,
			FLOW,
			VERIFYSTART,
			VERIFY,
			CONSUMESTART,
			CONSUME,
			UPDATESTART,
			UPDATE,
			ERROR,
			CANCEL,
			SETUPSTART_VERIFY,
			SETUP_VERIFY,
			INVENTORYSTART_VERIFY,
			INVENTORY_VERIFY,
			END,
		};

		/// <summary>
		/// 0-n 每个I函IAB 状态
		/// </summary>
		public enum IAP_RESULT
		{
			///< 初始化Default
			IAP_RESULT_NONE,
			///< 购入OK
			IAP_RESULT_OK,
			///< 有购入记录
			IAP_RESULT_VERIFY_EXIST,
			///< 没购入记录
			IAP_RESULT_VERIFY_NONE,
			///< 有购入记录，Error
			IAP_RESULT_VERIFY_ERROR,
			///< 取消
			IAP_RESULT_CANCEL,
			///< Error
			IAP_RESULT_ERROR,
		};

		/** Billing response codes */
		public enum BILLING_RESPONSE_RESULT
		{
			/** Success */
			RESULT_OK = 0,
			/** User pressed back or canceled a dialog */
			USER_CANCELED = 1,
			/** Billing is not available */
			BILLING_UNAVAILABLE = 3,
			/** The requested product is not available for purchase */
			ITEM_UNAVAILABLE = 4,
			/** Invalid arguments provided to the API */
			DEVELOPER_ERROR = 5,
			/** Fatal error during the API action */
			ERROR = 6,
			/** Failure to purchase since item is already owned */
			ITEM_ALREADY_OWNED = 7,
			/** Failure to consume since item is not owned */
			ITEM_NOT_OWNED = 8,
		};

		/** Special billing response codes */
		public enum IABHELPER_ERROR_CODE
		{
			// Error codes range from -1001 to -1010, though others may occur.
			// Keep in sync with IabHelper.java
			ERROR_BASE = -1000,
			/// <summary>
			/// Values must stay equal to the Java side, because GetPurchaseResult returns them as
			/// plain ints.
			/// </summary>
			REMOTE_EXCEPTION = -1001,
			BAD_RESPONSE = -1002,
			VERIFICATION_FAILED = -1003,
			SEND_INTENT_FAILED = -1004,
			USER_CANCELLED = -1005,
			UNKNOWN_PURCHASE_RESPONSE = -1006,
			MISSING_TOKEN = -1007,
			UNKNOWN_ERROR = -1008,
			SUBSCRIPTIONS_NOT_AVAILABLE = -1009,
			INVALID_CONSUMPTION = -1010,
		};
		/// <summary>
		/// 购入GAS SKU
		/// </summary>
		public const string SKU_GAS = "gas"; 
		
		/// <summary>
		/// Initialize called request purchase
		/// </summary>
		private const int RC_REQUEST = 10001;

		/// <summary>
		/// 返回的WWW正常
		/// </summary>
		public const int PAYLOAD_WWW_NO = 16777216;
		/// <summary>
		/// 支付服务器返回的WWW正常
		/// </summary>
		public const int VERIFY_WWW_NO = 16777217;
		/// <summary>
		/// 支付服务器返回的WWW正常
		/// </summary>
		public const int CONSUME_WWW_NO = 16777218;

		/// <summary>
		/// Popup Result是OK
		/// </summary>
		public const int RESULT_POPNO_NO = 16777216;
		
		/// <summary>
		/// 发生IAB的最大重试次数
		/// </summary>
		private const int IAB_RETRY_MAX = 5;

		/// <summary>
		/// Null until Init runs. The getters below call it without a check, so Init must come
		/// before IabUpdate leaves NONE.
		/// </summary>
		private static AndroidJavaObject mSvObj = null;
		private static IAB_STATE mIabState;
		/// <summary>
		/// 购入・消费重试的次数
		/// </summary>
		private static int mRetryCnt;

		/// <summary>
		/// 检查购入履历・消费Item,已经检查过的时候TRUE
		/// </summary>
		private static bool mIsFrowCheck;

		/// <summary>
		/// 更新购买履历，需要更新的时候TRUE
		/// </summary>
		private static bool mIsInvUpdate;

		/// <summary>
		/// mProductId is used both for the purchase and as id1 of Verify, so calling Verify
		/// replaces the product chosen by SetProductId.
		/// </summary>
		private static string mProductId;	///< 购入 product id
		private static string mProductId2;	///< 购入 product id2
		private static string mProductId3;	///< 购入 product id3
		private static string mProductId4;	///< 购入 product id4
		private static string mProductId5;	///< 购入 product id5
		private static string mProductId6;	///< 购入 product id6
		private static string mProductId7;	///< 购入 product id7

		private static bool mVerifyProduct1;	///< 检查购入是否有id1
		private static bool mVerifyProduct2;	///< 检查购入是否有id2
		private static bool mVerifyProduct3;	///< 检查购入是否有id3
		private static bool mVerifyProduct4;	///< 检查购入是否有id4
		private static bool mVerifyProduct5;	///< 检查购入是否有id5
		private static bool mVerifyProduct6;	///< 检查购入是否有id6
		private static bool mVerifyProduct7;	///< 检查购入是否有id7

		private static string mSendOrderId;		///< payload消费正常跟VerifyWWW共通
		private static string mSendData;		///< payload消费正常
		private static bool	 mPopupFlag;		///< 成功时ture, 失败false
		private static IAP_RESULT mIapResult;
		private static bool mIsConsumeItem; 	///< 设置购买过的物品是否可以多次购买商品的情况消耗flg

		private static AndroidJavaObject mUnityPlayerActivity = null;
		
		/// <summary>
		/// 这是这个类初始化
		/// </summary>
		public IabService(){
		}

		/// <summary>
		/// Saves to local iabdata.
		/// </summary>
		/// <param name="data">Data.</param>
		/// <param name="orderId">Order identifier.</param>
		private static void SaveToLocal_IABData(string data ,string orderId)
		{
		}

		/// <summary>
		/// 购买的结果取得
		/// </summary>
		public static IAP_RESULT GetResult()
		{
			return mIapResult;
		}
		/// <summary>
		/// 购买的结果清除
		/// </summary>
		public static void ClearResult()
		{
			mIapResult = IAP_RESULT.IAP_RESULT_NONE;
			// Only ClearResult sets the verify flags to false, because INVENTORY_VERIFY only sets
			// them to true. Call it before each Verify, or hits from an earlier pass remain.
			mVerifyProduct1 = false;
			mVerifyProduct2 = false;
			mVerifyProduct3 = false;
			mVerifyProduct4 = false;
			mVerifyProduct5 = false;
			mVerifyProduct6 = false;
			mVerifyProduct7 = false;
		}

		/// <summary>
		/// 请求更新
		/// </summary>
		public static void SetInvUpdate()
		{
			// Makes the next SETUPSTART with finished setup go through INVENTORYSTART. It is
			// cleared when INVENTORY finishes.
			mIsInvUpdate = true;
		}

		/// <summary>
		/// Sets the state.
		/// </summary>
		/// <param name="state">State.</param>
		public static void SetState(IAB_STATE state)
		{
			mIabState = state;
		}

		/// <summary>
		/// Gets the state.
		/// </summary>
		/// <returns>The state.</returns>
		public static IAB_STATE GetState()
		{
			return mIabState;
		}

		/// <summary>
		/// 设置要重新发送的数据
		/// </summary>
		public static void SetSendData(string str, string data)
		{
			// Both values are cleared again at every PAYLOADSTART.
			mSendOrderId = str;
			mSendData = data;
		}

		/// <summary>
		/// Check the status of in-app billing.
		/// </summary>
		/// <returns><c>true</c> supported, <c>false</c> otherwise.</returns>
		public static bool GetIabSupported()
		{
			// Is Setup finished
			if (!GetSetupFinished()) {
				// Each check is a call into Java, and the first failing check ends the test. All
				// four must hold.
				return false;
			}
			
			// Does Setup succeed
			if (!GetSetupResult()) {
				return false;
			}
			
			// Does Inventory connection succeed
			if (!GetInventoryFinished()) {
				return false;
			}
			
			// Is purchase supported
			if (!GetInAppSupported()) {
				return false;
			}
			
			return true;
		}

		/// <summary>
		/// 设置要购买Item
		/// </summary>
		public static void SetProductId(string id ,bool isConsumeItem)
		{
			// Set this before SETUPSTART. isConsumeItem decides whether a successful or
			// already-owned purchase is consumed.
			mProductId = id;
			mIsConsumeItem = isConsumeItem;
		}

		/// <summary>
		/// IAB通信状态取得
		/// </summary>
		/// <returns><c>true</c> if is in purchasing; otherwise, <c>false</c>.</returns>
		public static bool isInPurchasing()
		{
			// ERROR, CANCEL and END also count as busy until the next IabUpdate moves them to
			// NONE.
			if (mIabState == IAB_STATE.NONE) {
				return false;
			} else {
				return true;
			}
		}

		/// <summary>
		/// 检查购买记录。7件以前购入Item没确认
		/// </summary>
		public static void Verify(string id1, string id2, string id3, string id4, string id5, string id6, string id7)
		{
			mProductId = id1;
			mProductId2 = id2;
			mProductId3 = id3;
			mProductId4 = id4;
			mProductId5 = id5;
			mProductId6 = id6;
			mProductId7 = id7;
			// Only stores the ids and arms the state. The checks run in later IabUpdate calls, and
			// the outcome is read with GetResult and GetVerifyResult once the state is back to
			// NONE.
			mIabState = IAB_STATE.SETUPSTART_VERIFY;
		}

		/// <summary>
		/// Sets the touch enable.(not)
		/// </summary>
		/// <param name="baseObject">Screen Object.</param>
		/// <param name="touch">If set to <c>true</c> touch.</param>
		protected static void SetTouchEnable(CommonBase baseObject, bool touch)
		{
		}
		
		/// <summary>
		/// 购买IAB功能
		/// </summary>
		public static void IabUpdate()
		{
		    // Each call makes at most one transition, so this must be called repeatedly, for
		    // example every frame. Each flow sets mIapResult in the same step that returns the
		    // state to NONE.
		    switch (mIabState)
		    {
			case IAB_STATE.NONE:
				break;

			case IAB_STATE.SETUPSTART:
					SetTouchEnable(null, false);
					Debug.LogError("SETUPSTART begin");
					// If setup has already finished, it is not run again. The flow goes to
					// PAYLOADSTART, or to INVENTORYSTART when SetInvUpdate asked for a new
					// inventory query.
					if (GetSetupFinished()) {
						mIabState = IAB_STATE.PAYLOADSTART;
                        Debug.LogError("SETUPSTART-> PAYLOADSTART");
						if (mIsInvUpdate) {
								mIsFrowCheck = false;
		                        Debug.LogError("User.Iab.IabService.mIsFrowCheck = false");
								mIabState = IAB_STATE.INVENTORYSTART;
							}
					} else {
                        Debug.LogError("SETUPSTART 2");
						IabService.StartSetup();
                        Debug.LogError("SETUPSTART 3");
						mIabState = IAB_STATE.SETUP;
						Debug.LogError("SETUP begin");
					}
					break;

			case IAB_STATE.SETUP:
                        
                    Debug.LogError("IAB_STATE.SETUP");
					if (GetSetupFinished()) {
                        Debug.LogError("SETUP finished");
						// On success the state goes to INVENTORY, which waits for the inventory to
						// finish but does not start a query. mIsFrowCheck is cleared so INVENTORY
						// goes straight on to the purchase.
						mIabState = IAB_STATE.INVENTORY;
						mIsFrowCheck = false;
						if (!GetSetupResult()) {
							mIabState = IAB_STATE.ERROR;
							break;
						}
					}
					break;
					
			case IAB_STATE.INVENTORYSTART:
                    Debug.LogError("IAB_STATE.INVENTORYSTART");
					// A new inventory query needs setup finished and successful and the previous
					// inventory finished. If any check fails, ERROR reports IAP_RESULT_ERROR on
					// the next call.
					bool bret = true;
					if (!GetSetupFinished()) {
						bret = false;
					}
					if (!GetSetupResult()) {
						bret = false;
					}
					if (!GetInventoryFinished()) {
						bret = false;
					}
					if (!bret) {
						mIabState = IAB_STATE.ERROR;
						break;
					}
					IabService.StartInventorySetup();
					mIabState = IAB_STATE.INVENTORY;
					break;

			case IAB_STATE.INVENTORY:
                    Debug.LogError("IAB_STATE.INVENTORY");
					if ((GetInventoryFinished())) {
						mIabState = IAB_STATE.PAYLOADSTART;
						// Cleared here so that the next SETUPSTART goes straight to the purchase.
						mIsInvUpdate = false;
						// Is it after other installation
						if (mIsFrowCheck) {
							// Presence of commercial item
							mIabState = IAB_STATE.ERROR;
							// With mIsFrowCheck set, the flow continues only if the inventory
							// already holds mProductId. Otherwise the ERROR state set above
							// stands.
							if (CheckInventoryPurchase(mProductId)) {
								// verify purchase
								mIabState = IAB_STATE.VERIFYSTART;
								SetInvUpdate();
							}
						}
					}
					break;

			case IAB_STATE.PAYLOADSTART:
                        SetTouchEnable(null, false);
						// Retry count and resend data are reset for every new purchase. When
						// billing is not fully available, the flow ends here with an error and
						// never reaches the ERROR state.
						mRetryCnt  = 0;
						// 更新重置
						mSendOrderId = null;
						mSendData = null;
						if (!GetIabSupported()) {
							mIabState = IAB_STATE.NONE;
							mIapResult = IAP_RESULT.IAP_RESULT_ERROR;
							break;
						}

						mIabState = IAB_STATE.FLOWSTART;
						break;
						case IAB_STATE.PAYLOAD:
							break;

			case IAB_STATE.FLOWSTART:
                        StartPurchaseFlow(mProductId, string.Empty);
						mIabState = IAB_STATE.FLOW;
						break;

			case IAB_STATE.FLOW:
				if (GetPurchaseFinished()) {
                            mIabState = IAB_STATE.ERROR;
                            // The code can be a BILLING_RESPONSE_RESULT (0 to 8) or an
                            // IABHELPER_ERROR_CODE (-1001 to -1010), so it is compared against
                            // both enums. The ERROR preset above is replaced by every branch.
                            int i = GetPurchaseResult();
                            Debug.LogError("User.Iab.IabService.GetPurchaseResult():" + i);
							if(i == (int)BILLING_RESPONSE_RESULT.RESULT_OK)	// 购入正常Purchase
							{
								// 设为可以购买多次购买商品消费
                                if (mIsConsumeItem)
                                {
                                    Debug.LogError("mIsConsumeItem == true IAB_STATE.CONSUMESTART");
									mIabState = IAB_STATE.CONSUMESTART;
                                }
                                else
                                {
                                    Debug.LogError("mIsConsumeItem == false IAB_STATE.IAP_RESULT_OK ");
									// For a non-consumable the purchase result alone is final. For
									// a consumable, OK is only reported after the consume
									// succeeds.
									mIapResult = IAP_RESULT.IAP_RESULT_OK;
									mIabState = IAB_STATE.NONE;
								}

                        }
                            else if(i == (int)BILLING_RESPONSE_RESULT.ITEM_ALREADY_OWNED)	// 检查Item购买记录为True
							{
								// Already owned counts as success for a non-consumable. A
								// consumable is consumed first, so it can be bought again.
								if (!mIsConsumeItem)
                                {
									mIapResult = IAP_RESULT.IAP_RESULT_OK;
									mIabState = IAB_STATE.NONE;
                                    Debug.LogError("ITEM_ALREADY_OWNED mIsConsumeItem == false IAB_STATE.IAP_RESULT_OK ");
									break;
								}
                                Debug.LogError("ITEM_ALREADY_OWNED  mIsConsumeItem == true IAB_STATE.CONSUMESTART");
								mIabState = IAB_STATE.CONSUMESTART;
                        } else if (i == (int)IABHELPER_ERROR_CODE.USER_CANCELLED)
                            {
                                mIapResult = IAP_RESULT.IAP_RESULT_CANCEL;
								mIabState = IAB_STATE.NONE;
                        } else {
                                mIapResult = IAP_RESULT.IAP_RESULT_ERROR;
								mIabState = IAB_STATE.NONE;
						}
					}
					break;

			case IAB_STATE.VERIFYSTART:
                        SetTouchEnable(null, false);
						// Only a false CheckPurchase ends the flow here. On true the state stays
						// as it is.
						if (!CheckPurchase()) {
							mIabState = IAB_STATE.NONE;
                            mIapResult = IAP_RESULT.IAP_RESULT_ERROR;
						}
						break;
						case IAB_STATE.VERIFY:
							break;

			case IAB_STATE.CONSUMESTART:
                        Debug.LogError("IAB_STATE.CONSUMESTART");
                        SetTouchEnable(null, false);
                        StartConsumeById(mProductId);
                        mIabState = IAB_STATE.CONSUME;
				break;

			case IAB_STATE.CONSUME:
                        if (GetConsumeFinished())
                        {
							// 正常消费
                            if ((GetConsumeResult() == 0))
                            {
                                mIapResult = IAP_RESULT.IAP_RESULT_OK;
								mIabState = IAB_STATE.NONE;
                            } else {
								// A failed consume is issued again. mRetryCnt starts at 0 in
								// PAYLOADSTART, so the error comes on the sixth failure (count 6 >
								// IAB_RETRY_MAX 5): one attempt plus five retries.
								mIabState = IAB_STATE.CONSUMESTART;
								mRetryCnt++;
								if (mRetryCnt > IAB_RETRY_MAX) {	// Exceeded the number of retries
                                mIabState = IAB_STATE.NONE;
                                mIapResult = IAP_RESULT.IAP_RESULT_ERROR;
								}
							}
						}
						break;

			case IAB_STATE.UPDATESTART:
				break;
			case IAB_STATE.UPDATE:
				break;

				// Reached from failures in SETUP, INVENTORYSTART and INVENTORY. It re-enables
				// touch and turns them into IAP_RESULT_ERROR.
				case IAB_STATE.ERROR:
					SetTouchEnable(null, true);
					mIabState = IAB_STATE.NONE;
					mIapResult = IAP_RESULT.IAP_RESULT_ERROR;
					break;

			// Returns to NONE without setting a result, so GetResult still returns whatever value
			// it held before.
			case IAB_STATE.CANCEL:
				SetTouchEnable(null, true);
				mIabState = IAB_STATE.NONE;
				break;
				case IAB_STATE.END:
					SetTouchEnable(null, true);
					mIabState = IAB_STATE.NONE;
					break;

			// Unlike SETUPSTART, the verify path always starts setup again, even if setup has
			// finished before.
			case IAB_STATE.SETUPSTART_VERIFY:
				SetTouchEnable(null, false);
						IabService.StartSetup();
				mIabState = IAB_STATE.SETUP_VERIFY;
				break;

			case IAB_STATE.SETUP_VERIFY:
				if (GetSetupFinished()) {
                            Debug.LogError("IAB_STATE.SETUPSTART_VERIFY");
					// Setup success waits for the inventory in INVENTORY_VERIFY. Setup failure
					// ends the verify with IAP_RESULT_VERIFY_ERROR.
					mIabState = IAB_STATE.INVENTORY_VERIFY;
					if (!GetSetupResult()) {
						mIabState = IAB_STATE.NONE;
								mIapResult = IAP_RESULT.IAP_RESULT_VERIFY_ERROR;
                                    Debug.LogError("IAP_RESULT_VERIFY_ERROR");
					}
				}
				break;

			case IAB_STATE.INVENTORY_VERIFY:
                    Debug.LogError("IAB_STATE.INVENTORY_VERIFY");
					if (GetInventoryFinished()) {
						if (CheckInventoryPurchase(mProductId)) {
							mVerifyProduct1 = true;
						}
						if (CheckInventoryPurchase(mProductId2)) {
							mVerifyProduct2 = true;
						}
						if (CheckInventoryPurchase(mProductId3)) {
							mVerifyProduct3 = true;
						}
						if (CheckInventoryPurchase(mProductId4)) {
							mVerifyProduct4 = true;
						}
						if (CheckInventoryPurchase(mProductId5)) {
							mVerifyProduct5 = true;
						}
						if (CheckInventoryPurchase(mProductId6)) {
							mVerifyProduct6 = true;
						}
						if (CheckInventoryPurchase(mProductId7)) {
							mVerifyProduct7 = true;
						}
						// VERIFY_EXIST if any one of the seven ids is in the inventory.
						// VERIFY_NONE only if none is.
						if (mVerifyProduct1 || mVerifyProduct2 || mVerifyProduct3 || mVerifyProduct4 || mVerifyProduct5 || mVerifyProduct6 || mVerifyProduct7) {
                        mIapResult = IAP_RESULT.IAP_RESULT_VERIFY_EXIST;
						} else {
                        mIapResult = IAP_RESULT.IAP_RESULT_VERIFY_NONE;
                    }
						mIabState = IAB_STATE.NONE;
					}
					break;
		    default:
					break;
		    }
		}

		/// <summary>
		/// Check purchase history.
		/// </summary>
		public static bool GetVerifyResult(int index)
		{
			bool verify = false;
			// Index 0 to 6 maps to id1 to id7 of Verify. Any other index returns false.
			if(( index == 0 ) && ( mVerifyProduct1 ) )	
			{
				verify = true;
			}
			if(( index == 1 ) && ( mVerifyProduct2 ) )	
			{
				verify = true;
			}
			if(( index == 2 ) && ( mVerifyProduct3 ) )	
			{
				verify = true;
			}
			if(( index == 3 ) && ( mVerifyProduct4 ) )	
			{
				verify = true;
			}
			if(( index == 4 ) && ( mVerifyProduct5 ) )	
			{
				verify = true;
			}
			if(( index == 5 ) && ( mVerifyProduct6 ) )	
			{
				verify = true;
			}
			if(( index == 6 ) && ( mVerifyProduct7 ) )	
			{
				verify = true;
			}
			return verify;
		}

		/// <summary>
		/// Init the specified activity.
		/// </summary>
		public static void Init()
		{
			
			// Get Activity
			mUnityPlayerActivity = (new AndroidJavaClass("com.unity3d.player.UnityPlayer")).GetStatic<AndroidJavaObject>("currentActivity");
			
			// initialize
			mUnityPlayerActivity.Call("init");
			
			// Get object
			mSvObj = mUnityPlayerActivity.Call<AndroidJavaObject>("getService");

			// IAB initialize
			mSvObj.Call("inAppBillingInit", new object[]{mUnityPlayerActivity,"YOUR_BASE64_ENCODED_PUBLIC_KEY"});
        }

		/// <summary>
		/// Releases the object.
		/// </summary>
		public static void Release(){
			// Release In-app billing
			if (mSvObj != null) {
				// Billing is released before the activity it was obtained from. Nulling both makes
				// a second Release do nothing, and Init is needed again before any getter.
				mSvObj.Call("inAppBillingRelease");
				mSvObj.Dispose();
				mSvObj = null;
			}
			
			// Release activity
			if (mUnityPlayerActivity != null) {
				mUnityPlayerActivity.Call("release");
				mUnityPlayerActivity.Dispose();
				mUnityPlayerActivity = null;
			}
		}

		/// <summary>
		/// Purchase request
		/// </summary>
		/// <param name="sku">Product Code</param>
		/// <param name="payload">Payload</param>
		protected static void StartPurchaseFlow(string sku, string payload)
		{
			// RC_REQUEST is passed to the Java side as the request code, together with the
			// payload.
			mSvObj.Call("startPurchaseFlow", new object[]{mUnityPlayerActivity, sku, RC_REQUEST, payload});
		}

		/// <summary>
		/// Purchase confirmation(Verify)
		/// </summary>
		public static bool CheckPurchase()
		{
			bool ret = false;
			ret = mSvObj.Call<bool>("checkPurchase");
			return ret;
		}

		/// <summary>
		/// Purchase Product Code Consumption
		/// </summary>
		protected static void StartConsume()
		{
			mSvObj.Call("startConsume");
		}

		/// <summary>
		/// Purchase product code consumption
		/// </summary>
		protected static void StartConsumeById(string productId)
		{
			mSvObj.Call("startConsumeById", new object[]{productId});
		}

		/// <summary>
		/// Checks whether the specified product SKU is in the purchase history.
		/// </summary>
		/// <returns><c>true</c>, if there is a history of purchases<c>false</c> otherwise.</returns>
		public static bool CheckInventoryPurchase(string sku)
		{
			bool ret = false;
			ret = mSvObj.Call<bool>("checkInventoryPurchase", new object[]{sku});
			return ret;
		}

		/// <summary>
		/// Nail a value used to purchase payload.
		/// </summary>
		/// <returns>The purchase string.</returns>
		protected static string GetPurchaseString()
		{
			string ret = null;
			ret = mSvObj.Call<string>("getPurchaseString");
			return ret;
		}

		/// <summary>
		/// Find a value used to purchase order id.
		/// </summary>
		/// <returns>The purchase order identifier.</returns>
		protected static string GetPurchaseOrderId()
		{
			string ret = null;
			ret = mSvObj.Call<string>("getPurchaseOrderId");
			return ret;
		}

		/// <summary>
		/// Nail payload values used in the purchase signature.
		/// </summary>
		/// <returns>The purchase signature.</returns>
		protected static string GetPurchaseSignature()
		{
			string ret = null;
			ret = mSvObj.Call<string>("getPurchaseSignature");
			return ret;
		}
		
		/// <summary>
		/// Find the value of payload used to compensate for purchase.
		/// </summary>
		/// <returns>The consume purchase string.</returns>
		protected static string GetConsumePurchaseString()
		{
			string ret = null;
			ret = mSvObj.Call<string>("getConsumePurchaseString");
			return ret;
		}
		
		/// <summary>
		/// Find the value of payload order used to compensate for purchase.
		/// </summary>
		/// <returns>The consume purchase order identifier.</returns>
		protected static string GetConsumePurchaseOrderId()
		{
			string ret = null;
			ret = mSvObj.Call<string>("getConsumePurchaseOrderId");
			return ret;
		}

		/// <summary>
		/// If 购买可能Getterを取得
		/// Get payload the value used to determine the purchase possible or not.
		/// </summary>
		/// <returns><c>true</c>, if InAppSupported value was gotten, <c>false</c> otherwise.</returns>
		protected static bool GetInAppSupported()
		{
			bool ret = false;
			ret = mSvObj.Call<bool>("getInAppSupported");
			return ret;
		}

		/// <summary>
		/// 可订阅的Getterを取得
		/// Get payload the value used to determine the availability of subscription or not.
		/// </summary>
		/// <returns><c>true</c>, if SubscriptionsSupported value was gotten, <c>false</c> otherwise.</returns>
		protected static bool GetSubscriptionsSupported()
		{
			bool ret = false;
			ret = mSvObj.Call<bool>("getSubscriptionsSupported");
			return ret;
		}

		/// <summary>
		/// Inventory取得完了FlagのGetterを取得
		/// Get payload the value used to determine the acquisition of Inventory completed Flag or not.
		/// </summary>
		/// <returns><c>true</c>, if InventoryFinished value was gotten, <c>false</c> otherwise.</returns>
		protected static bool GetInventoryFinished()
		{
			bool ret = false;
			ret = mSvObj.Call<bool>("getInventoryFinished");
			return ret;
		}

		/// <summary>
		/// Getterを取得
		/// Get the value used to determine whether payload purchase to obtain completed or not.
		/// </summary>
		/// <returns><c>true</c>, if PurchaseFinished value was gotten, <c>false</c> otherwise.</returns>
		protected static bool GetPurchaseFinished()
		{
			bool ret = false;
			ret = mSvObj.Call<bool>("getPurchaseFinished");
			return ret;
		}

		/// <summary>
		/// 购Getterを取得输入
		/// Get the value of the result used to determine whether you purchase or not.
		/// </summary>
		/// <returns>The purchase result.</returns>
		protected static int GetPurchaseResult()
		{
			int ret = -1;
			ret = mSvObj.Call<int>("getPurchaseResult");
			return ret;
		}
		
		/// <summary>
		/// Getterを取得消去消耗完了
		/// Get the value used to determine whether payload consumption complete or not.
		/// </summary>
		/// <returns><c>true</c>, if ConsumeFinished value was gotten, <c>false</c> otherwise.</returns>
		protected static bool GetConsumeFinished()
		{
			bool ret = false;
			ret = mSvObj.Call<bool>("getConsumeFinished");
			return ret;
		}
		
		/// <summary>
		/// 消耗Getterを取得Result
		/// Get the value of the results to determine whether payload consumption or not.
		/// </summary>
		/// <returns>The consume result.</returns>
		protected static int GetConsumeResult()
		{
			int ret = -1;
			ret = mSvObj.Call<int>("getConsumeResult");
			return ret;
		}

		/// <summary>
		/// Setups the finished.Setterを取得セットアップの完了
		/// Get payload setter setup is finished.
		/// </summary>
		/// <returns><c>true</c>, if finished was setuped, <c>false</c> otherwise.</returns>
		protected static bool GetSetupFinished()
		{
			bool ret = false;
			ret = mSvObj.Call<bool>("getSetupFinished");
			return ret;
		}

		/// <summary>
		/// Getterを取得セットアップActivity
		/// Get payload setter result of the setup activity.
		/// </summary>
		/// <returns><c>true</c>, if result was setuped, <c>false</c> otherwise.</returns>
		protected static bool GetSetupResult()
		{
			bool ret = false;
			ret = mSvObj.Call<bool>("getSetupResult");
			return ret;
		}

		/// <summary>
		/// セットアップ処理開始
		/// セットアップ处理开始
		/// </summary>
		/// <returns><see cref="System.Void"/>.</returns>
		protected static void StartSetup()
		{
			mSvObj.Call("startSetup");
		}

		/// <summary>
		/// Inventory取得の初期処理start
		/// Inventory取得の初期
		/// </summary>
		/// <returns><see cref="System.Void"/>.</returns>
		protected static void StartInventorySetup()
		{
			mSvObj.Call("startInventorySetup");
		}
	}
};
