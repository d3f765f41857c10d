/*
 * Reads packed data files into memory and serves them by name. A pack is decompressed with
 * Util.DecompressBytes and holds a 12-byte FILE_PACK_INFO header, then FileCount 136-byte
 * FILE_HEAD records, each giving the offset and size of one entry's data inside the decompressed
 * bytes. LoadPackFile copies every entry's bytes into its FILE_HEAD and indexes it by name in the
 * singleton PackFileManager, and LoadFile then returns those bytes. Init must run before any load,
 * clear or lookup, because it creates the dictionary they all use.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using GameUtility;

///包文件头数据结构
public class FILE_PACK_INFO
{
	///包文件标识信息
	public int PackVersion = 0;

    ///TableBin文件的格式版本
    public int FileVersion = 0;

    /// 包里的文件数量
    public int FileCount = 0;

    /// <summary>
    /// Writes the three fields as little-endian 32-bit integers in field order, giving 12 bytes;
    /// for example, PackVersion 1 becomes 01 00 00 00.
    /// </summary>
    public byte[] SerializeToBytes()
    {
        MemoryStream stream = new MemoryStream();

        stream.WriteByte((byte)(PackVersion));
        stream.WriteByte((byte)(PackVersion >> 8));
        stream.WriteByte((byte)(PackVersion >> 16));
        stream.WriteByte((byte)(PackVersion >> 24));

        stream.WriteByte((byte)(FileVersion));
        stream.WriteByte((byte)(FileVersion >> 8));
        stream.WriteByte((byte)(FileVersion >> 16));
        stream.WriteByte((byte)(FileVersion >> 24));

        stream.WriteByte((byte)(FileCount));
        stream.WriteByte((byte)(FileCount >> 8));
        stream.WriteByte((byte)(FileCount >> 16));
        stream.WriteByte((byte)(FileCount >> 24));

        byte[] bytes = stream.ToArray();
        stream.Close();

        return bytes;
    }

    /// <summary>
    /// Reverses SerializeToBytes over the first 12 bytes of data; shorter input throws
    /// IndexOutOfRangeException. C# evaluates operands left to right, so each index++ reads the
    /// next byte in order, and bytes 01 00 00 00 give 1.
    /// </summary>
    public void DeserializeFromBytes(byte[] data)
    {
        int index = 0;

        PackVersion = data[index++] | (data[index++] << 8) | (data[index++] << 16) | (data[index++] << 24);
        FileVersion = data[index++] | (data[index++] << 8) | (data[index++] << 16) | (data[index++] << 24);
        FileCount = data[index++] | (data[index++] << 8) | (data[index++] << 16) | (data[index++] << 24);
    }

	/// <summary>
	/// Must stay equal to the 12 bytes the serializer writes, because LoadPackFile sizes its header
	/// buffer from this value.
	/// </summary>
	public int byteSize
	{
		get
		{
			return 3*4;
		}
	}
}

///文件映射数据结构
public class FILE_HEAD
{
	///文件名
	public string FileName = string.Empty;

	/// 文件偏移量
	public int offset = 0;

	/// 文件大小
	public int size = 0;

	/// <summary>
	/// Set by LoadPackFile to the path the entry came from; LoadFile reopens this path when bytes
	/// is null.
	/// </summary>
	public string packFile = string.Empty;

	/// <summary>
	/// Holds the entry's data after loading; null means the data has not been read yet.
	/// </summary>
	public byte[] bytes = null;


    /// <summary>
    /// Produces 136 bytes: offset and size as little-endian integers, then the name encoded with
    /// Encoding.Default in a 128-byte block padded with zeros. A name encoding to more than 128
    /// bytes makes CopyTo throw.
    /// </summary>
    public byte[] SerializeToBytes()
    {
        byte[] head = new byte[128];
        byte[] fileName = System.Text.Encoding.Default.GetBytes(FileName);
        fileName.CopyTo(head, 0);

        MemoryStream stream = new MemoryStream();
        stream.WriteByte((byte)(offset));
        stream.WriteByte((byte)(offset >> 8));
        stream.WriteByte((byte)(offset >> 16));
        stream.WriteByte((byte)(offset >> 24));

        stream.WriteByte((byte)(size));
        stream.WriteByte((byte)(size >> 8));
        stream.WriteByte((byte)(size >> 16));
        stream.WriteByte((byte)(size >> 24));

        stream.Write(head, 0, head.Length);

        byte[] bytes = stream.ToArray();
        stream.Close();

        return bytes;
    }

    /// <summary>
    /// Reads offset and size from bytes 0 to 7, then the name from the next 128 bytes, stopping at
    /// the first zero byte. A name that fills all 128 bytes with no zero byte is read in full.
    /// </summary>
    public void DeserializeFromBytes(byte[] data)
    {
        int index = 0;

        offset = data[index++] | (data[index++] << 8) | (data[index++] << 16) | (data[index++] << 24);
        size = data[index++] | (data[index++] << 8) | (data[index++] << 16) | (data[index++] << 24);

        byte[] fileName = new byte[128];
        Array.Copy(data, 8, fileName, 0, 128);

        int filenameValid = 0;
        foreach (byte v in fileName)
        {
            if (v == 0)
            {
                break;
            }
            filenameValid++;
        }

        FileName = System.Text.Encoding.Default.GetString(fileName, 0, filenameValid);
    }

    /// <summary>
    /// Must match the 136 bytes SerializeToBytes writes; LoadPackFile steps through the record
    /// table in strides of this size.
    /// </summary>
    public int byteSize
    {
        get
        {
            return 8 + 128;
        }
    }
}

/// <summary>
/// Singleton index of pack entries keyed by file name, filled by LoadPackFile and read by LoadFile.
/// </summary>
public class PackFileManager
{
    /// <summary>
    /// Null until Init runs, so any load, clear or lookup made before Init throws
    /// NullReferenceException.
    /// </summary>
    Dictionary<string, FILE_HEAD> m_fileList;

    #region 单件实例属性
    private static PackFileManager _instance = null;
    public static PackFileManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PackFileManager();
            }
            return _instance;
        }
    }
    #endregion


    public void Init()
    {
        m_fileList = new Dictionary<string, FILE_HEAD>();
    }

	public void ClearAllPackFile()
	{
		m_fileList.Clear ();
	}

	/// <summary>
	/// Empties the index first, so only the entries of the pack at the path
	/// GameFile.getNewestPackFilePath returns remain afterwards.
	/// </summary>
	public void LoadAllPackFile()
	{
		ClearAllPackFile ();

        LoadPackFile(GameFile.getNewestPackFilePath("Streaming/config.ast"));

	}

    /// <summary>
    /// Reads the whole file, decompresses it and parses the copy in memory. A missing stream or a
    /// PackVersion other than 1 logs and returns with nothing added. Otherwise each record is read
    /// in turn, and the entry's data is copied eagerly, so later LoadFile calls need no file
    /// access.
    /// </summary>
    public void LoadPackFile(string filepath)
    {
        Stream TempStream = GameFile.OpenStream(filepath);
        if (TempStream == null)
        {
            Util.Log("PackFileManager LoadPackFile OpenRead Error. " + filepath);
            return;
        }

        // Disposing here closes the file. TempStream is then pointed at a MemoryStream over the
        // decompressed bytes, and every read below works on that copy.
        using (Stream fs = TempStream)
        {
            if (fs != null)
            {
                byte[] bytes = new byte[fs.Length];
                fs.Read(bytes, 0, bytes.Length);
                fs.Close();
                bytes = Util.DecompressBytes(bytes);
                TempStream = new MemoryStream(bytes);
                if (TempStream == null)
                {
                    return;
                }
            }
        }

        FILE_PACK_INFO packHead = new FILE_PACK_INFO();
		// Tracks where the next record starts. Records sit back to back after the header, so
		// record i starts at 12 + 136 * i; for example, the second record starts at 148.
		int dataOffset = 0;
		byte[] headdata = new byte[packHead.byteSize];
		TempStream.Read (headdata, 0, headdata.Length);
		dataOffset += headdata.Length;

		packHead.DeserializeFromBytes (headdata);
		if (packHead.PackVersion != 0x0001)
		{
			Util.Log("PackFileManager PackVersion Error. PackVersion:" + packHead.PackVersion + " filename:" +filepath);
			TempStream.Close();
			return;
		}

        Util.Log("PackFileManager packHead.FileCount:" + packHead.FileCount);

		for (int i = 0; i < packHead.FileCount; ++i)
		{
			FILE_HEAD best = new FILE_HEAD ();
			headdata = new byte[best.byteSize];
			// The seek is required because copying the previous entry's data at its own offset
			// moves the stream position away from the record table.
			TempStream.Seek (dataOffset, System.IO.SeekOrigin.Begin);
			TempStream.Read (headdata, 0, headdata.Length);
			dataOffset += headdata.Length;

			best.DeserializeFromBytes(headdata);
			best.packFile = filepath;
            best.bytes = new byte[best.size];
            TempStream.Seek(best.offset, System.IO.SeekOrigin.Begin);
            TempStream.Read(best.bytes, 0, best.bytes.Length);

			// On a duplicate name the first entry loaded wins, even across packs, and later ones
			// are only logged. ClearAllPackFile must run before an entry can be replaced.
			if(m_fileList.ContainsKey(best.FileName) == true)
			{
				Util.Log("PackFileManager fileHead already exist:"+best.FileName);
			}
			else
			{
				m_fileList[best.FileName] = best;
			}
		}

		TempStream.Close();
    }

    /// <summary>
    /// Returns the FileVersion field of the pack header, or 0 when the file is missing or cannot be
    /// opened. Unlike LoadPackFile, it does not check PackVersion.
    /// </summary>
    public int GetPackFileVersion(string filepath)
    {
        if (GameFile.Exists(filepath) == false)
        {
            Util.Log("PackFileManager GetPackFileVersion file not Exists. " + filepath);
            return 0;
        }

        Stream TempStream = GameFile.OpenStream(filepath);
        if (TempStream == null)
        {
            Util.Log("PackFileManager GetPackFileVersion OpenRead Error. " + filepath);
            return 0;
        }

        using (Stream fs = TempStream)
        {
            if (fs != null)
            {
                byte[] bytes = new byte[fs.Length];
                fs.Read(bytes, 0, bytes.Length);
                fs.Close();
                bytes = Util.DecompressBytes(bytes);
                TempStream = new MemoryStream(bytes);
                if (TempStream == null)
                {
                    return 0;
                }
            }
        }

        FILE_PACK_INFO packHead = new FILE_PACK_INFO();
        byte[] headdata = new byte[packHead.byteSize];
        TempStream.Read(headdata, 0, headdata.Length);
        packHead.DeserializeFromBytes(headdata);
        TempStream.Close();
        Util.Log("PackFileManager GetPackFileVersion version. " + packHead.FileVersion);

        return packHead.FileVersion;
    }

	/// <summary>
	/// Returns null for names not in the index. When the cached bytes are null, it reopens packFile
	/// with File.OpenRead, decompresses it, copies the slice at offset and size, and stores it. The
	/// same array instance goes to every caller, so changing it changes what later callers get.
	/// </summary>
	public byte[] LoadFile(string FileName)
	{
		if (m_fileList.ContainsKey (FileName) == false)
		{
			Util.Log("PackFileManager LoadFile no exist:"+FileName);
			 return null;
		}
		
		FILE_HEAD filehead = m_fileList [FileName];
        if (filehead.bytes == null)
        {
            string filepath = filehead.packFile;
            Stream TempStream = File.OpenRead(filepath);
            if (TempStream == null)
            {
                Util.Log("PackFileManager LoadFile OpenRead Error. " + filepath);
                return null;
            }

            using (Stream fs = TempStream)
            {
                if (fs != null)
                {
                    byte[] bytes = new byte[fs.Length];
                    fs.Read(bytes, 0, bytes.Length);
                    fs.Close();
                    bytes = Util.DecompressBytes(bytes);
                    TempStream = new MemoryStream(bytes);
                    if (TempStream == null)
                    {
                        return null;
                    }
                }
            }

            filehead.bytes = new byte[filehead.size];
		    TempStream.Seek (filehead.offset, System.IO.SeekOrigin.Begin);
            TempStream.Read(filehead.bytes, 0, filehead.bytes.Length);
		    TempStream.Close ();
        }

		return filehead.bytes;
	}

}
