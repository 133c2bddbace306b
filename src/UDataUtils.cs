/*
 * Resolves a table row to its UDataType, either directly or by id through UDataManager, parsing
 * the row's dataType string once and caching it in a static dictionary shared by all callers;
 * IsTypeOf compares that result with an expected type.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UTools;


public class UDataUtils
{
	private static Dictionary<string, UDataType> typeCache = new Dictionary<string, UDataType>(); 
	
	public static UDataType GetDataTypeById(int id)
	{
		UDataBase __data = UDataManager.GetValueById(id);
		return GetDataType(__data);
	} 
	
	
	/// <summary>
	/// 获取数据类型
	/// </summary>
	/// <param name="__data">数据自身</param>
	/// <returns>自定义的DataType类型</returns>
	public static UDataType GetDataType(UDataBase __data)
	{
		UDataType type = UDataType.未定义;
		// A null row or an empty dataType yields 未定义 without touching the cache.
		if(__data == null) return type;
		string t = __data.dataType;
		if(string.IsNullOrEmpty (t)) return type;

		if (typeCache.ContainsKey (t)) {
			type = typeCache[t];
		}
		else{
			// The parse is case-sensitive, and a string matching no UDataType member throws before
			// anything is cached.
			type = (UDataType)System.Enum.Parse(typeof(UDataType), t, false);
			typeCache[t] = type;
		}
		return type;
	}
	
	
	/// <summary>
	/// 判断表中数据的类型
	/// </summary>
	/// <param name="__id">主键ID</param>
	/// <param name="__type">类型</param>
	/// <returns>如果是这个类型返回true</returns>
	public static bool IsTypeOf(int __id, UDataType __type)
	{
		UDataType type = GetDataTypeById(__id);
		return type == __type ;
	}
	
	/// <summary>
	/// 判断表中数据的类型
	/// </summary>
	/// <param name="__data">表中数据</param>
	/// <param name="__type">类型</param>
	/// <returns>如果是这个类型返回true</returns>
	public static bool IsTypeOf(UDataBase __data , UDataType __type)
	{
		// A null row gives false even when asking for 未定义, which GetDataType would have returned.
		if(__data == null)return false;
		UDataType type = GetDataType(__data);
		return type == __type ;
	}
}
