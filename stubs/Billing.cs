// Stand-in for the store's billing service, which can't be had here: it
// says billing is supported, refuses every purchase as unpaid and restores
// nothing, unless a test's own call has paid a product.
using System;
using System.Collections.Generic;

public static class Billing
{
	// paid only by a test's own call
	internal static List<string> m_paidProducts = new List<string>();
	
	public static bool IsBillingSupported()
	{
		Console.WriteLine("[store] billing supported");
		return true;
	}
	
	public static bool Purchase(string a_productId)
	{
		bool paid = m_paidProducts.Contains(a_productId);
		Console.WriteLine("[store] " + a_productId + (paid ? " bought" : " refused: unpaid"));
		return paid;
	}
	
	public static string[] RestoreTransactions()
	{
		return m_paidProducts.ToArray();
	}
}
