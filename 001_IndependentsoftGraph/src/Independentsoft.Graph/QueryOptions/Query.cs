/*
 * Collects query options and turns them into the query part of a request URI, with '$'
 * percent-encoded as %24. ToString is the one builder, and IsEmpty, GetQueryString and ToUriString
 * all derive their results from it. Options are appended in a fixed order (top, skip, count,
 * skipToken, select, expand, orderby, search, filter) and joined by '&'. An option that is unset
 * (zero, false, null or an empty list) is left out. When nothing is set the result is an empty
 * string rather than a lone "?".
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Independentsoft.Graph.QueryOptions
{
    /// <summary>
    /// Used to specify query options
    /// </summary>
    public class Query
    {
        /// <summary>
        /// Top and skip start at 0, meaning unset, and ToString omits them while they are 0.
        /// </summary>
        private IList<string> select = new List<string>();
        private IList<string> expand = new List<string>();
        private readonly IList<PropertyOrder> orderBy = new List<PropertyOrder>();
        private int top;
        private int skip;

        /// <summary>
        /// A list of property names
        /// </summary>
        public IList<string> Select
        {
            get { return select; }
        }

        /// <summary>
        /// A list of property names
        /// </summary>
        public IList<string> Expand
        {
            get { return expand; }
        }

        /// <summary>
        /// A list of PropertyOrder objects
        /// </summary>
        public IList<PropertyOrder> OrderBy
        {
            get { return orderBy; }
        }

        /// <summary>
        /// Top of Query
        /// </summary>
        public int Top 
        {
            get { return top; }

            set 
            {
                // Top must lie in 1..999, so Top = 1000 or Top = 0 throws. Once set, it cannot be
                // cleared back to unset.
                if (value < 1 || value > 999)
                {
                    throw new ArgumentException("top"); 
                }

                top = value;
            }
        }

        /// <summary>
        /// Skip of Query
        /// </summary>
        public int Skip 
        {
            get { return skip; }

            set
            {
                // Zero is rejected as well, so skip cannot be reset to 0 through this setter.
                if (value < 1)
                {
                    throw new ArgumentException("skip");
                }

                skip = value;
            }
        }

        /// <summary>
        /// Enable count
        /// </summary>
        public bool EnableCount;

        /// <summary>
        /// SkipToken
        /// </summary>
        public string SkipToken;

        /// <summary>
        /// Search object
        /// </summary>
        public Search Search;

        /// <summary>
        /// Filter object
        /// </summary>
        public ICondition Filter;

        /// <summary>
        /// Returns true when no query option is set
        /// </summary>
        public bool IsEmpty()
        {
            // This is true only when ToString returns "", which happens when no option was
            // appended.
            return ToString().Length == 0;
        }

        /// <summary>
        /// Returns the query options without the leading question mark
        /// </summary>
        public string GetQueryString()
        {
            // For example, "?%24top=10" becomes "%24top=10".
            return ToString().TrimStart('?');
        }

        /// <summary>
        /// Returns the query options as the query part of a request URI
        /// </summary>
        /// <returns>The query part of a request URI, or an empty string when no option is set</returns>
        public string ToUriString()
        {
            return ToString();
        }

        /// <summary>
        /// The filter conditions of this query
        /// </summary>
        /// <returns>A list with the filter condition, empty when there is none</returns>
        public IList<ICondition> GetFilterCriteriaCollection()
        {
            // A new list is built on each call, so adding to it leaves Filter unchanged.
            IList<ICondition> conditions = new List<ICondition>();

            if (Filter != null)
            {
                conditions.Add(Filter);
            }

            return conditions;
        }

        /// <summary>
        /// Returns a string that represents the current Query object
        /// </summary>
        /// <returns>A string that represents the current Query object</returns>
        public override string ToString()
        {
            // The builder starts with "?". The count tracks how many options were written, so '&'
            // goes before every option but the first.
            StringBuilder builder = new StringBuilder("?");

            int count = 0;

            // The outer loop runs once because of the break after the filter block. Each inner
            // while ends in break and so acts as a single if.
            while (count < 1)
            {
                while (top > 0)
                {
                    builder.Append("%24top=" + top.ToString(CultureInfo.InvariantCulture));

                    count++;
                    break;
                }

                while (skip > 0)
                {
                    if (count > 0)
                    {
                        builder.Append("&");
                    }

                    builder.Append("%24skip=" + skip.ToString(CultureInfo.InvariantCulture));

                    count++;
                    break;
                }

                while (EnableCount == true)
                {
                    if (count > 0)
                    {
                        builder.Append("&");
                    }

                    builder.Append("%24count=true");

                    count++;
                    break;
                }

                while (SkipToken != null)
                {
                    if (count > 0)
                    {
                        builder.Append("&");
                    }

                    // Only the skip token is escaped here; select, expand and orderby entries are
                    // appended as given.
                    builder.Append("%24skipToken=" + Uri.EscapeDataString(SkipToken));

                    count++;
                    break;
                }

                while (select.Count > 0)
                {
                    if (count > 0)
                    {
                        builder.Append("&");
                    }

                    builder.Append("%24select=");

                    // A null entry is skipped but its separator is still written, so ["a", null,
                    // "b"] yields "a, , b".
                    for (int i = 0; i < select.Count; i++)
                    {
                        if (select[i] != null)
                        {
                            builder.Append(select[i]);
                        }

                        while (i < select.Count - 1)
                        {
                            builder.Append(", ");
                            break;
                        }
                    }

                    count++;
                    break;
                }

                while (expand.Count > 0)
                {
                    if (count > 0)
                    {
                        builder.Append("&");
                    }

                    builder.Append("%24expand=");

                    for (int i = 0; i < expand.Count; i++)
                    {
                        if (expand[i] != null)
                        {
                            builder.Append(expand[i]);
                        }

                        while (i < expand.Count - 1)
                        {
                            builder.Append(", ");
                            break;
                        }
                    }
                    count++;
                    break;
                }

                while (orderBy.Count > 0)
                {
                    if (count > 0)
                    {
                        builder.Append("&");
                    }

                    builder.Append("%24orderby=");

                    for (int i = 0; i < orderBy.Count; i++)
                    {
                        if (orderBy[i] != null)
                        {
                            // Each PropertyOrder is appended through its own ToString.
                            builder.Append(orderBy[i]);
                        }

                        while (i < orderBy.Count - 1)
                        {
                            builder.Append(", ");
                            break;
                        }
                    }
                    count++;
                    break;
                }

                while (this.Search != null)
                {
                    if (count > 0)
                    {
                        builder.Append("&");
                    }

                    // Search.ToString supplies its own "%24search=" prefix, whereas the filter
                    // prefix is added below.
                    builder.Append(this.Search.ToString());
                    count++;
                    break;
                }

                while (Filter != null)
                {
                    if (count > 0)
                    {
                        builder.Append("&");
                    }

                    // The condition writes its own text, so a StartsWith condition gives
                    // "%24filter=startswith(name,'value')".
                    builder.Append("%24filter=" + this.Filter.ToString());
                    count++;
                    break;
                }
                break;
            }

            // With Top = 10 and EnableCount set this returns "?%24top=10&%24count=true". With
            // nothing set, count stays 0 and "" is returned instead of "?".
            while (count > 0)
            {
                return builder.ToString();
            }

            return "";
        }
    }
}
