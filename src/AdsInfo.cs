/*
 * Finds rows of the ads CSV by their numeric "id" column and counts them, sharing one CsvBase
 * across all callers. Both members load the table through Init the first time they find
 * arrayTables still null.
 */
using UnityEngine;
using System.Collections;

public static class AdsInfo
{
    // ========================================
	// Value

	// ========================================
	// Class
    private static CsvBase csvBase = null;

    
	// ========================================
	// Method
    //
    // 初期化
    //
	static AdsInfo()
    {
        csvBase = new CsvBase();
    } // C-TOR

	private static void Init ()
    {
        csvBase.Load("Csv/AdsInfo");
    } // Init ()
	
    //
    // 指定されたインデックスの広告データごとの Hashtable を取得する
    //
	public static Hashtable GetAdsInfo (int index)
    {
        if (csvBase.arrayTables == null) Init();
        
        foreach (Hashtable data in csvBase.arrayTables)
        {
            var idText = data["id"] as string;
            // Each row's "id" is parsed as it is compared, so a missing or non-numeric id makes
            // int.Parse throw. The first match is returned, and null when no row matches.
            if (int.Parse(idText) == index)
            {
                return data;
            }
        }
        
        return null;
	} // GetAdsInfo ()

    // ========================================
	// Delegate
    //
    // 広告データ数
    //
	public static int Count
	{
        get 
        {
            if (csvBase.arrayTables == null) Init();
            return csvBase == null || csvBase.arrayTables == null ? 0 : csvBase.arrayTables.Count;
        }
	} // Count
} // AdsInfo
