using UnityEngine;
public class GoodsDataBase : ScriptableObject {
	
	public GoodsDatas[] goodsData;
	
	public GoodsDatas Get(int index)
	{
		return goodsData[index];
	}
	
	/// <summary>
	/// Returns the first entry, or a new one when the array is empty.
	/// </summary>
	public GoodsDatas GetByItemType() 
	{
		for(int i = 0; i < goodsData.Length; i++)
		{
			return goodsData[i];
		}
		return new GoodsDatas();
	}
}
