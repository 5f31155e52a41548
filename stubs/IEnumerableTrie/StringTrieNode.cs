// Stand-in for the IEnumerableTrie package (IEnumerableTrie.Simple, not served): the value stored in a StringTrie.
namespace IEnumerableTrie.Simple
{
	/// <summary>
	/// A string stored in a StringTrie.
	/// </summary>
	public class StringTrieNode
	{
		private readonly string _value;

		public StringTrieNode(string value)
		{
			_value = value;
		}

		/// <summary>
		/// The stored string.
		/// </summary>
		public override string ToString()
		{
			return _value;
		}
	}
}
