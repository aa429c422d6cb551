/*
 * Scene references for the three inventory slots, which PlayerInventory reads: item objects, price
 * labels, carried counts and dock stock labels.
 */
using UnityEngine;

public class Inventory : MonoBehaviour 
{
	public GameObject item1UI;
	public GameObject item2UI;
	public GameObject item3UI;
	
	public UILabel price1;
	public UILabel price2;
	public UILabel price3;
	
	public UILabel itemCount1;
	public UILabel itemCount2;
	public UILabel itemCount3;
	
	public UILabel storeCount1;
	public UILabel storeCount2;
	public UILabel storeCount3;
	
}
