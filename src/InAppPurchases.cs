using UnityEngine;

public class InAppPurchases : MonoBehaviour 
{
	private string m_newInstallKey = "IAPInstalled";
	
	// Clean install, restore what the store says was bought
	void Start()
	{
		if(!PlayerPrefs.HasKey(m_newInstallKey))
		{
			RestoreTransactions();
			PlayerPrefs.SetInt(m_newInstallKey, 1);
		}
	}
	
	public void CheckInAppPurchasesEnabled()
	{
		Billing.IsBillingSupported();
	}
	
	public void RestoreTransactions()
	{
		GameObject constantObj = GameObject.FindWithTag("ConstantObj");
		if(!constantObj)
		{
			return;
		}
		
		string[] products = Billing.RestoreTransactions();
		
		// Mark what was bought, then hash it
		bool restored = false;
		foreach(GameObject item in constantObj.GetComponent<ConstantObj>().m_itemsPurchases)
		{
			if(item && System.Array.IndexOf(products, item.GetComponent<ItemObj>().m_productId) >= 0)
			{
				item.GetComponent<ItemObj>().SetPurchased(true);
				restored = true;
			}
		}
		
		if(restored)
		{
			constantObj.GetComponent<ConstantObj>().StoreHash();
		}
	}
	
	// Next start is a clean install
	public void DeleteNewInstallKey()
	{
		PlayerPrefs.DeleteKey(m_newInstallKey);
	}
}
