using UnityEngine;

/// <summary>
/// WeChat / Alipay payment: WX_ZFB_PayManager sends its answers back to OnBuy and payFail here.
/// </summary>
public class ZFB_WXPay : PayBase
{
    public override void init()
    {
        WX_ZFB_PayManager.GetInstance().UsePayManager(gameObject, "OnBuy", "payFail");
        initFinish();
    }

    /// <summary>
    /// Lets the player choose WeChat or Alipay for the product.
    /// </summary>
    public override void Buyproduct(string productName)
    {
        GameObject panel = PanelManager.GetInstance().LoadOther("Prefabs/public/WX_ZFB_payPanel", GameObject.Find("Canvas_ui/Root").transform) as GameObject;
        panel.GetComponent<WX_ZFB_payPanel>().SetpayItem(productName);
    }
}
