/*
 * Holds one store product's bought state, kept in PlayerPrefs under the product id as 1 or 0.
 * Awake loads it. Purchase asks Billing, and on success saves the state and has ConstantObj store
 * its hash again.
 */
using UnityEngine;

public class ItemObj : MonoBehaviour 
{
	// Store product, also its PlayerPrefs key
	public string m_productId = string.Empty;
	
	public bool m_isPurchased = false;
	
	// Part of the integrity hash
	public bool m_mustHash = true;
	
	void Awake()
	{
		m_isPurchased = PlayerPrefs.GetInt(m_productId) == 1;
	}
	
	public void Purchase()
	{
		if(Billing.Purchase(m_productId))
		{
			SetPurchased(true);
			
			GameObject constantObj = GameObject.FindWithTag("ConstantObj");
			if(constantObj)
			{
				constantObj.GetComponent<ConstantObj>().StoreHash();
			}
		}
	}
	
	public void Refund()
	{
		SetPurchased(false);
	}
	
	public void SetPurchased(bool a_value)
	{
		m_isPurchased = a_value;
		PlayerPrefs.SetInt(m_productId, a_value ? 1 : 0);
	}
}
