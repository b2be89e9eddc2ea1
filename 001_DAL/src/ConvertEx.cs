/*
 * Serializes any object graph with BinaryFormatter into an in-memory buffer and returns those
 * bytes as Base64 text, so the object can travel as a string.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Helper
{
    /// <summary>
    /// 转换工具
    /// </summary>
    public static class ConvertEx
    {
        /// <summary>
        /// 二进制序列化为 Base64 文本
        /// </summary>
        public static string ObjectToBase64(object obj)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, obj);
                // ToArray copies all written bytes, whatever the stream position.
                return Convert.ToBase64String(stream.ToArray());
            }
        }
    }
}
