/*
 * Opens text files under Application.persistentDataPath, with the name appended and no separator
 * added. Each instance owns one writer or reader, which Close or Dispose release.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;

public class FileIO : IDisposable
{
	StreamWriter writer = null;
	StreamReader reader = null;
	public StreamWriter Writer { get { return writer; } }
	public StreamReader Reader { get { return reader; } }

	FileIO() {}
	public static FileIO CreateTextWriter(string fileName)
	{
		// Overwrites any existing file (append is false) and writes UTF-16 text.
		StreamWriter writer = new StreamWriter(Application.persistentDataPath + fileName,false, Encoding.Unicode);
		if (null == writer)
		{
			return null;
		}

		FileIO fileIo = new FileIO();
		fileIo.writer = writer;
		return fileIo;
	}

	public static FileIO CreateTextReader(string fileName)
	{
		try
		{
			// The encoding is detected from a byte order mark, and any failure to open is logged
			// and returns null.
			StreamReader reader = new StreamReader(Application.persistentDataPath + fileName,true);
			if (null == reader)
			{
				return null;
			}

			FileIO fileIo = new FileIO();
			fileIo.reader = reader;
			return fileIo;
		}
		catch(Exception e)
		{
			Debug.LogWarning(e.ToString());
			return null;
		}
	}

	public static void DebugPrintTextFile (string fileName)
	{
		StreamReader reader = new StreamReader(Application.persistentDataPath + fileName,true);
		if (null == reader)
		{
			return;
		}

		while(!reader.EndOfStream)
		{
			Debug.Log(reader.ReadLine());
		}
		reader.Close();

	}

	/// <summary>
	/// Both fields are set to null, so a second call does nothing.
	/// </summary>
	public void Close()
	{
		if (null != writer)
		{
			writer.Close();
			writer.Dispose();
			writer = null;
		}
		if (null != reader)
		{
			reader.Close();
			reader.Dispose();
			reader = null;
		}
	}

	public void Dispose()
	{
		Close();
	}

}
