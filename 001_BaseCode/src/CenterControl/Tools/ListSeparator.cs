/*
 * Joins non-blank strings with one separator, a comma by default. Each added item is stored with
 * the separator in front, and ToString drops the leading copy.
 */
using System;
using System.Text;
namespace CYSAREX.GenCode.CenterControl.Tools
{
	/// <summary>
	///功能：处理List数据类型，不同类型以char或者string分隔，可以转换成string和string数组 
	/// </summary>
	public class ListSeparator
	{
		private const int MAX=1;
		private int num=0;
		private StringBuilder sb=new StringBuilder();
		private string[] mysep=new string[MAX];
		//构造
		public ListSeparator(char separator)
		{
			mysep[0]=separator.ToString();
		}
		public ListSeparator()
		{
			mysep[0]=",";
		}
		public ListSeparator(string separator)
		{
			mysep[0]=separator;
		}
		//属性
		public void Add(string exp)
		{
			// Blank or whitespace-only items are ignored and not counted.
			if(exp.Trim().Length==0)
				return;
			sb.Append(mysep[0]);
			sb.Append(exp);
			num++;
		}
		public void Append(string exp)
		{
			// Adds raw text with no separator and leaves Count unchanged.
			sb.Append(exp);
		}
		public void Clear()
		{
			sb.Remove(0,sb.Length);
			num=0;
		}
		public int Count
		{
			get
			{
				return num;
			}
		}
		//输出转换
		public override string ToString()
		{
			if(sb.Length>0)
				return sb.ToString(mysep[0].Length,sb.Length-mysep[0].Length);
			return sb.ToString();
		}
		public string[] ToStringArray()
		{
			// Splits on the same separator, so "a,b" becomes ["a","b"].
			return ToString().Split(mysep,StringSplitOptions.None);
		}
	}
}
