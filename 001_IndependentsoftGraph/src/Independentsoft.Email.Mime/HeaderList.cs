using System.Collections.Generic;

namespace Independentsoft.Email.Mime
{
	/// <summary>Represents a collection of Internet message headers.</summary>
	public class HeaderList:List<Header>
	{
		/// <summary>Removes an Internet message header from the header list.</summary>
		/// <param name="standardHeader">Standard header.</param>
		public void Remove(StandardHeader standardHeader)
		{
			string name = EmailUtil.GetStandardHeader(standardHeader);
            // Removes every header with that name, not only the first.
            Remove(name);
		}

        /// <summary>
        /// Removes an Internet message header from the header list.
        /// </summary>
        /// <param name="name">Internet message header</param>
        public void Remove(string name)
        {
            if (name != null)
            {
                // Walks backwards so RemoveAt cannot shift entries not yet visited. Null entries
                // and headers without a name are skipped, and the comparison ignores case.
                for (int i = Count - 1; i >= 0; i--)
                {
                    if (base[i] != null)
                    {
                        if (base[i].Name != null)
                        {
                            if (base[i].Name.ToLower() == name.ToLower())
                            {
                                RemoveAt(i);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>Gets Internet message header by a specified name.</summary>
        public Header this[StandardHeader name]
        {
            get
            {
                string standardName = EmailUtil.GetStandardHeader(name);
                return this[standardName];
            }
        }

        /// <summary>Gets Internet message header by a specified name.</summary>
        public Header this[string name]
        {
            get
            {
                // Returns the first match in list order, compared without regard to case. A null
                // name or no match gives null.
                if (name != null)
                {
                    for (int i = 0; i < Count; i++)
                    {
                        if (base[i] != null)
                        {
                            if (base[i].Name != null)
                            {
                                if (base[i].Name.ToLower() == name.ToLower())
                                {
                                    return base[i];
                                }
                            }
                        }
                    }
                }

                return null;
            }
        }
    }
}
