// Stands for CLZF2, the C# port of the LZF compression library used for the PvP battle stream.
using System;
using System.Collections.Generic;

public static class CLZF2
{
	const int HashLog = 14;
	const int MaxOffset = 1 << 13;
	const int MaxLiteral = 1 << 5;
	const int MaxRef = (1 << 8) + (1 << 3);

	public static byte[] Compress(byte[] input)
	{
		int n = input.Length;
		var output = new List<byte>(n + n / 16 + 8);
		int[] table = new int[1 << HashLog];
		for (int i = 0; i < table.Length; i++) table[i] = -1;
		int ip = 0, lit = 0;
		while (ip + 2 < n)
		{
			int h = (int)((uint)(input[ip] << 16 | input[ip + 1] << 8 | input[ip + 2]) * 2654435761u >> (32 - HashLog));
			int r = table[h];
			table[h] = ip;
			int off = ip - r - 1;
			if (r >= 0 && off < MaxOffset && input[r] == input[ip] && input[r + 1] == input[ip + 1] && input[r + 2] == input[ip + 2])
			{
				int max = Math.Min(MaxRef, n - ip), len = 3;
				while (len < max && input[r + len] == input[ip + len]) len++;
				Literals(output, input, lit, ip);
				int l = len - 2;
				if (l < 7) output.Add((byte)(l << 5 | off >> 8));
				else { output.Add((byte)(7 << 5 | off >> 8)); output.Add((byte)(l - 7)); }
				output.Add((byte)off);
				ip += len;
				lit = ip;
			}
			else ip++;
		}
		Literals(output, input, lit, n);
		return output.ToArray();
	}

	static void Literals(List<byte> output, byte[] input, int from, int to)
	{
		while (from < to)
		{
			int count = Math.Min(MaxLiteral, to - from);
			output.Add((byte)(count - 1));
			for (int i = 0; i < count; i++) output.Add(input[from++]);
		}
	}

	public static byte[] Decompress(byte[] input)
	{
		var output = new List<byte>(input.Length * 2);
		int ip = 0;
		while (ip < input.Length)
		{
			int ctrl = input[ip++];
			if (ctrl < MaxLiteral)
			{
				if (ip + ctrl + 1 > input.Length) throw new ArgumentException("LZF: truncated literal run");
				for (int i = 0; i <= ctrl; i++) output.Add(input[ip++]);
				continue;
			}
			int len = ctrl >> 5;
			if (len == 7) len += input[ip++];
			int r = output.Count - ((ctrl & 0x1f) << 8) - input[ip++] - 1;
			if (r < 0) throw new ArgumentException("LZF: back reference before start");
			for (int i = 0; i < len + 2; i++) output.Add(output[r + i]);
		}
		return output.ToArray();
	}
}
