using System;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// Reads a binary table, little-endian, from the packaged data folder or the save folder. Reading
/// past the end throws.
/// </summary>
public class FileIO
{
	private BinaryReader reader;

	public FileIO(string name, bool packaged)
	{
		string path = Path.Combine(packaged ? Application.streamingAssetsPath : Application.persistentDataPath, name);
		if (File.Exists(path))
		{
			reader = new BinaryReader(File.OpenRead(path));
		}
	}

	public bool CheckFile()
	{
		return reader != null;
	}

	public void Close()
	{
		if (reader != null)
		{
			reader.Close();
			reader = null;
		}
	}

	public byte GetByte()
	{
		return reader.ReadByte();
	}

	public short GetShort()
	{
		return reader.ReadInt16();
	}

	public int GetInt()
	{
		return reader.ReadInt32();
	}

	public float GetFloat()
	{
		return reader.ReadSingle();
	}

	/// <summary>
	/// An Int16 byte count, then that many bytes of UTF-8.
	/// </summary>
	public string GetString()
	{
		int iLength = reader.ReadInt16();
		byte[] bytes = reader.ReadBytes(iLength);
		if (bytes.Length < iLength)
		{
			throw new EndOfStreamException();
		}
		return Encoding.UTF8.GetString(bytes);
	}
}
