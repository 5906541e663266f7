/*
 * Collects a table's bytes in memory through fluent calls made in row order, then writes them to
 * the streaming assets folder where the game reads tables. Numbers go in BinaryWriter's
 * little-endian form. The header count is not checked against the rows written.
 */
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// Writes a binary table as FileIO reads it: a short record count, then the fields.
/// </summary>
public class TableFile
{
	MemoryStream stream = new MemoryStream();
	BinaryWriter writer;

	public TableFile(short count)
	{
		writer = new BinaryWriter(stream);
		writer.Write(count);
	}

	public TableFile Int(params int[] values) { foreach (int v in values) writer.Write(v); return this; }
	public TableFile Short(params short[] values) { foreach (short v in values) writer.Write(v); return this; }
	public TableFile Float(params float[] values) { foreach (float v in values) writer.Write(v); return this; }
	public TableFile Byte(params byte[] values) { foreach (byte v in values) writer.Write(v); return this; }

	/// <summary>
	/// An empty string writes only a zero length.
	/// </summary>
	public TableFile Str(params string[] values)
	{
		foreach (string v in values)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(v);
			writer.Write((short)bytes.Length);
			writer.Write(bytes);
		}
		return this;
	}

	/// <summary>
	/// cut drops that many trailing bytes to leave the last row truncated; Flush comes first so
	/// ToArray sees every write.
	/// </summary>
	public void Save(string name, int cut = 0)
	{
		writer.Flush();
		byte[] bytes = stream.ToArray();
		File.WriteAllBytes(Path.Combine(Application.streamingAssetsPath, name), bytes[..(bytes.Length - cut)]);
	}
}
