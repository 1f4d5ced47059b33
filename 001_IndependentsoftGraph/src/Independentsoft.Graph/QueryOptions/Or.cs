using System;
using System.Collections.Generic;
using System.Text;

namespace Independentsoft.Graph.QueryOptions
{
    /// <summary>
    /// Used to combine conditions by or operator
    /// </summary>
    public class Or : ICondition
    {
        /// <summary>
        /// List of conditions
        /// </summary>
        public IList<ICondition> Conditions
        {
            get { return conditions; }
        }

        private readonly IList<ICondition> conditions = new List<ICondition>();
      
        /// <summary>
        /// Used to combine conditions by or operator. The constructor accepts two parameters
        /// </summary>
        /// <param name="condition1">Condition object. Cannot be null.</param>
        /// <param name="condition2">Condition object. Cannot be null.</param>
        public Or(ICondition condition1, ICondition condition2)
        {
            if (condition1 == null)
            {
                throw new ArgumentNullException("condition1");
            }

            if (condition2 == null)
            {
                throw new ArgumentNullException("condition2");
            }

            Conditions.Add(condition1);
            Conditions.Add(condition2);
        }

        /// <summary>
        /// Used to combine conditions by or operator. The constructor accepts three parameters
        /// </summary>
        /// <param name="condition1">Condition object. Cannot be null.</param>
        /// <param name="condition2">Condition object. Cannot be null.</param>
        /// <param name="condition3">Condition object. Cannot be null.</param>
        public Or(ICondition condition1, ICondition condition2, ICondition condition3)
        {
            if (condition1 == null)
            {
                throw new ArgumentNullException("condition1");
            }

            if (condition2 == null)
            {
                throw new ArgumentNullException("condition2");
            }

            if (condition3 == null)
            {
                throw new ArgumentNullException("condition3");
            }

            Conditions.Add(condition1);
            Conditions.Add(condition2);
            Conditions.Add(condition3);
        }

        /// <summary>
        /// Used to combine conditions by or operator. The constructor accepts four parameters
        /// </summary>
        /// <param name="condition1">Condition object. Cannot be null.</param>
        /// <param name="condition2">Condition object. Cannot be null.</param>
        /// <param name="condition3">Condition object. Cannot be null.</param>
        /// <param name="condition4">Condition object. Cannot be null.</param>
        public Or(ICondition condition1, ICondition condition2, ICondition condition3, ICondition condition4)
        {
            if (condition1 == null)
            {
                throw new ArgumentNullException("condition1");
            }

            if (condition2 == null)
            {
                throw new ArgumentNullException("condition2");
            }

            if (condition3 == null)
            {
                throw new ArgumentNullException("condition3");
            }

            if (condition4 == null)
            {
                throw new ArgumentNullException("condition4");
            }

            Conditions.Add(condition1);
            Conditions.Add(condition2);
            Conditions.Add(condition3);
            Conditions.Add(condition4);
        }

        /// <summary>
        /// Used to combine conditions by or operator. The constructor accepts an array of conditions
        /// </summary>
        /// <param name="conditions">An array of conditions</param>
        public Or(ICondition[] conditions)
        {
            if (conditions == null)
            {
                throw new ArgumentNullException("conditions");
            }

            for (int i = 0; i < conditions.Length; i++)
            {
                if (conditions[i] != null)
                {
                    Conditions.Add(conditions[i]);
                }
            }
        }

        /// <summary>
        /// Used to combine conditions by or operator. The constructor accepts a list of conditions
        /// </summary>
        /// <param name="conditions">A list of conditions</param>
        public Or(IList<ICondition> conditions)
        {
            if (conditions == null)
            {
                throw new ArgumentNullException("conditions");
            }

            for (int i = 0; i < conditions.Count; i++)
            {
                if (conditions[i] != null)
                {
                    Conditions.Add(conditions[i]);
                }
            }
        }

        /// <summary>
        /// Returns a search string
        /// </summary>
        /// <returns>Returns a search string</returns>
        public string ToSearchString()
        {
            return this.ToString();
        }

        /// <summary>
        /// Returns a filter string
        /// </summary>
        /// <returns>Returns a filter string</returns>
        public override string ToString()
        {
            int count = Conditions.Count;

            while (count > 0)
            {
                StringBuilder builder = new StringBuilder(64);

                int i = 0;

                for (;;)
                {
                    for (int j = i; j < Conditions.Count; j++)
                    {
                        builder.Append("(" + Conditions[j].ToString() + ")");

                        if (j < Conditions.Count - 1)
                        {
                            builder.Append(" OR ");
                        }
                    }
                    break;
                }

                return builder.ToString();
            }

            return "";
        }
    }
}
