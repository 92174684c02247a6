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

/// <summary>
/// The store tab an entry is listed under: Equipment entries go to the equipment grid, Jewel
/// entries to the jewel grid.
/// </summary>
public enum GoodsType
{
	Equipment = 0,
	Jewel,
}

/// <summary>
/// One store entry; StoreManager instantiates one goods prefab per entry under the grid of its
/// goodsType.
/// </summary>
[System.Serializable]
public class GoodsDatas
{
	public GoodsType goodsType;
}
