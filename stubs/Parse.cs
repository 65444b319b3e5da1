// Stand-in for the Parse backend: objects are saved to and queried from memory.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Parse
{
	public class ParseObject
	{
		static readonly List<ParseObject> s_saved = new List<ParseObject>();
		readonly Dictionary<string, object> m_fields = new Dictionary<string, object>();
		public readonly string ClassName;

		public ParseObject(string className)
		{
			ClassName = className;
		}

		public object this[string key]
		{
			get { return m_fields[key]; }
			set { m_fields[key] = value; }
		}

		/// <summary>
		/// Saving here is in memory and the task is already complete, unlike the Parse SDK, which
		/// saves to the server.
		/// </summary>
		public Task SaveAsync()
		{
			if (!s_saved.Contains(this))
			{
				s_saved.Add(this);
			}
			return Task.CompletedTask;
		}

		public static ParseQuery GetQuery(string className)
		{
			return new ParseQuery(pObject => pObject.ClassName == className);
		}

		internal static ParseObject First(System.Predicate<ParseObject> match)
		{
			return s_saved.Find(match);
		}

		internal bool Has(string key, object value)
		{
			object lValue;
			return m_fields.TryGetValue(key, out lValue) && Equals(lValue, value);
		}
	}

	public class ParseQuery
	{
		readonly System.Predicate<ParseObject> m_match;

		internal ParseQuery(System.Predicate<ParseObject> match)
		{
			m_match = match;
		}

		public ParseQuery WhereEqualTo(string key, object value)
		{
			return new ParseQuery(pObject => m_match(pObject) && pObject.Has(key, value));
		}

		public Task<ParseObject> FirstAsync()
		{
			ParseObject lFound = ParseObject.First(m_match);
			return lFound != null ? Task.FromResult(lFound) : Task.FromException<ParseObject>(new System.Exception("no results matched the query"));
		}
	}
}
