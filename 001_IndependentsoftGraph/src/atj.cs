using System.Collections.Generic;
using System.IO;
using System.Reflection;

internal sealed class atj
{
	public static string qum(int id)
	{
		return atj.Table.Instance.Lookup(id);
	}

	public static string Decode(int key)
	{
		char[] ch = "3\r04".ToCharArray();
		int length = ch.Length;
		while (true)
		{
			int num = length;
			length = num - 1;
			if (num >= 1)
			{
				ch[length] = (char)(ch[length] ^ 127 ^ key);
			}
			else
			{
				break;
			}
		}
		return new string(ch);
	}

	private sealed class Table
	{
		private static readonly atj.Decoder decoder;

		public static readonly atj.Table Instance;

		private Dictionary<int, string> entries;

		static Table()
		{
			atj.Table.decoder = new atj.Decoder(atj.Decode);
			atj.Table.Instance = new atj.Table();
		}

		private Table()
		{
			TypeInfo typeInfo = IntrospectionExtensions.GetTypeInfo(typeof(atj.Table));
			string str = decoder(0);
			Stream manifestResourceStream = typeInfo.Assembly.GetManifestResourceStream(str);
			MemoryStream memoryStream = atx.qxw(manifestResourceStream);
			long num = memoryStream.Length;
			BinaryReader binaryReader = new BinaryReader(memoryStream);
			this.entries = new Dictionary<int, string>();
			while (memoryStream.Position < num)
			{
				int position = (int)memoryStream.Position;
				this.entries.Add((position + 10) ^ 31949, binaryReader.ReadString());
			}
		}

		public string Lookup(int id)
		{
			return this.entries[id];
		}
	}

	private delegate string Decoder(int key);
}
