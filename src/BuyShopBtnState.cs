using UnityEngine;

/// <summary>
/// 商店面板中购买按钮状态
/// </summary>
public enum BuyShopBtnState
{     
    SELECT,
    BUY  
}
