using System.Collections.Generic;
using UnityEngine;

namespace VoxelBusters.Utility
{
	public static class ComponentExtensions
	{
		/// <summary>
		/// Returns the existing T if there is one and adds a new one only when none is found, so
		/// repeated calls never add a second T.
		/// </summary>
		public static T AddComponentIfDoesntExist<T>(this GameObject _gameObject) where T : Component
		{
			T _returnVal	= _gameObject.GetComponent<T>();

			//	TRY ADDING THE COMPONENT IF NOT PRESENT ALREADY
			if(_returnVal == null)
			{
				_returnVal	= _gameObject.AddComponent<T>();
			}

			return _returnVal;
		}

		/// <summary>
		/// Inactive children are searched only when _includeInactive is true. When _includeParent
		/// is false, every T on the caller's own transform is dropped.
		/// </summary>
		public static T[] GetComponentsInChildren<T>(this Component _component, bool _includeParent, bool _includeInactive) where T : Component
		{
			T[] _assetEntries	= _component.GetComponentsInChildren<T>(_includeInactive);
			
			//	CHECK IF PARENT SHOULD BE INCLUDED
			if(_includeParent)
				return _assetEntries;

			List<T> _assetEntriesExceptParentAsset	= new List<T>();
			foreach (T _eachEntry in _assetEntries) 
			{
				//	CHECK IF CURRENT ENTRY IS SAME AS GAMEOBJECT, SKIP IT
				if(_eachEntry.transform != _component.transform)
				{
					_assetEntriesExceptParentAsset.Add(_eachEntry);
				}
			}
			
			return _assetEntriesExceptParentAsset.ToArray();
		}
	}
}
