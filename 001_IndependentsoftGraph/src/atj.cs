using System.Collections.Generic;
using System.IO;
using System.Reflection;

internal sealed class StringResources
{
	public static string Get(int id)
	{
		return StringResources.Table.Instance.Lookup(id);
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
		private static readonly StringResources.Decoder decoder;

		public static readonly StringResources.Table Instance;

		private Dictionary<int, string> entries;

		static Table()
		{
			StringResources.Table.decoder = new StringResources.Decoder(StringResources.Decode);
			StringResources.Table.Instance = new StringResources.Table();
		}

		private Table()
		{
			TypeInfo typeInfo = IntrospectionExtensions.GetTypeInfo(typeof(StringResources.Table));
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
