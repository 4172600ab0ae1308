// Stand-in for Unity's AndroidJavaObject: the device's Java side is not here, so a field read gives nothing.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public T GetStatic<T>(string fieldName)
		{
			return default(T);
		}

		public void Dispose()
		{
		}
	}
}
