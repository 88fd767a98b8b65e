/*
 * Static helpers that write objects to files or strings and read them back. They use plain XML
 * through XmlSerializer, key-encrypted XML through SecurityManager, or BinaryFormatter, and there
 * is also a deep copy made by a binary round trip.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using SelbeDor.Security;

namespace SelbeDor
{
	public class Serializer
	{
		/// <summary>
		/// The XML is written for type T, so obj must be a T. Missing parent folders are created
		/// first.
		/// </summary>
		public static void ToFile<T>(string fileName, object obj)
		{
			string directory = Path.GetDirectoryName(fileName);
			if (!string.IsNullOrEmpty(directory))
			{
				Directory.CreateDirectory(directory);
			}
			XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
			using (StreamWriter streamWriter = new StreamWriter(fileName))
			{
				xmlSerializer.Serialize(streamWriter, obj);
			}
		}

		/// <summary>
		/// Unlike the plain overload, this one creates no folders. BinaryWriter.Write(byte[]) adds
		/// no length prefix, so the file holds only the encrypted bytes, and FromFile with the same
		/// key reads the whole file back.
		/// </summary>
		public static void ToFile<T>(string fileName, object obj, string key)
		{
			MemoryStream memoryStream = new MemoryStream();
			new XmlSerializer(typeof(T)).Serialize(memoryStream, obj);
			using (FileStream fileStream = new FileStream(fileName, FileMode.Create))
			{
				using (BinaryWriter binaryWriter = new BinaryWriter(fileStream))
				{
					binaryWriter.Write(SecurityManager.EncryptByteArray(memoryStream.ToArray(), key));
				}
			}
		}

		/// <summary>
		/// Returns object, which the caller casts to T.
		/// </summary>
		public static object FromFile<T>(string fileName)
		{
			object result;
			using (StreamReader streamReader = new StreamReader(fileName))
			{
				result = new XmlSerializer(typeof(T)).Deserialize(streamReader);
			}
			return result;
		}

		public static object FromFile<T>(string fileName, string key)
		{
			object result;
			using (FileStream fileStream = new FileStream(fileName, FileMode.Open))
			{
				using (BinaryReader binaryReader = new BinaryReader(fileStream))
				{
					// Reads the full file length as one buffer, matching the unprefixed bytes
					// ToFile wrote.
					byte[] buffer = binaryReader.ReadBytes((int)binaryReader.BaseStream.Length);
					MemoryStream stream = new MemoryStream(SecurityManager.DecryptByteArray(buffer, key));
					result = new XmlSerializer(typeof(T)).Deserialize(stream);
				}
			}
			return result;
		}

		public static string Serialize(Type type, object obj)
		{
			using (StringWriter writer = new StringWriter())
			{
				new XmlSerializer(type).Serialize(writer, obj);
				return writer.ToString();
			}
		}

		public static object Desserialize(Type type, string xml)
		{
			using (StringReader reader = new StringReader(xml))
			{
				return new XmlSerializer(type).Deserialize(reader);
			}
		}

		public static void ToFileBin(string fileName, object obj)
		{
			using (FileStream fileStream = new FileStream(fileName, FileMode.Create))
			{
				new BinaryFormatter().Serialize(fileStream, obj);
			}
		}

		/// <summary>
		/// Reads what ToFileBin wrote. The stored object must be a T or the cast throws
		/// InvalidCastException.
		/// </summary>
		public static T FromFileBin<T>(string fileName)
		{
			T result;
			using (FileStream fileStream = new FileStream(fileName, FileMode.OpenOrCreate))
			{
				result = (T)new BinaryFormatter().Deserialize(fileStream);
			}
			return result;
		}

		public static T DeepClone<T>(T t)
		{
			object result;
			using (MemoryStream memoryStream = new MemoryStream())
			{
				BinaryFormatter binaryFormatter = new BinaryFormatter();
				binaryFormatter.Serialize(memoryStream, t);
				// Rewinds after writing, because Deserialize reads from the current position,
				// which is at the end. Every object in the graph must be serializable for
				// BinaryFormatter.
				memoryStream.Seek(0L, SeekOrigin.Begin);
				result = binaryFormatter.Deserialize(memoryStream);
			}
			return (T)result;
		}
	}
}
