// Stand-in for Unity's scripting runtime (UnityScript.Lang.dll): the piece the scripts call,
// UnityScript.Lang.Array.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		private List<object> items = new List<object>();

		public int length
		{
			get { return items.Count; }
		}

		public object this[int index]
		{
			get { return items[index]; }
			set { items[index] = value; }
		}

		public int push(object value)
		{
			items.Add(value);
			return items.Count;
		}

		public object Pop()
		{
			object last = items[items.Count - 1];
			items.RemoveAt(items.Count - 1);
			return last;
		}
	}
}
