// Stand-in for UnityEngine.SystemInfo: the device's identifier derives from the machine's name.
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine;

public static class SystemInfo
{
	public static string deviceUniqueIdentifier => Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant();
}
