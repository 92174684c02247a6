using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A pool of pre-made objects. Allocate makes count objects through the factory and stacks them;
/// PopObject hands one out active, PushObject takes one back. objList keeps every object the pool
/// has made, objStack only the idle ones.
/// </summary>
public class ObjectPool<T> where T : PoolableObject
{
	public Stack<T> objStack = new Stack<T>();
	public List<T> objList = new List<T>();

	private int count;
	private Func<int, T> factory;

	public ObjectPool(int count, Func<int, T> factory)
	{
		this.count = count;
		this.factory = factory;
	}

	/// <summary>
	/// Runs the factory count times; index is handed to the factory as it is.
	/// </summary>
	public void Allocate(int index = 0)
	{
		for(int i = 0; i < count; i++)
		{
			T obj = factory(index);
			objList.Add(obj);
			objStack.Push(obj);
		}
	}

	/// <summary>
	/// Takes an idle object, or makes one more through the factory when none is left, and
	/// activates it.
	/// </summary>
	public T PopObject(int index = 0)
	{
		T obj;
		if(objStack.Count > 0)
		{
			obj = objStack.Pop();
		}
		else
		{
			obj = factory(index);
			objList.Add(obj);
		}

		obj.gameObject.SetActive(true);
		obj.OnEnableContents();
		return obj;
	}

	public void PushObject(T obj)
	{
		obj.OnDisableContents();
		objStack.Push(obj);
	}

	/// <summary>
	/// Deactivates every object the pool has made and stacks them all again.
	/// </summary>
	public void PushAllObject()
	{
		objStack.Clear();
		for(int i = 0; i < objList.Count; i++)
		{
			objList[i].gameObject.SetActive(false);
			objList[i].OnDisableContents();
			objStack.Push(objList[i]);
		}
	}

	/// <summary>
	/// Lets go of the pooled objects; the objects themselves stay where they are.
	/// </summary>
	public void Dispose()
	{
		objStack.Clear();
		objList.Clear();
	}
}
