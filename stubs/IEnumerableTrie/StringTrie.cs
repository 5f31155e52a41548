// Stand-in for the IEnumerableTrie package (IEnumerableTrie.Simple, not served): a small prefix trie
// of strings with only the members PhonoWriter calls (Add, GetValuesByPrefix).
using System.Collections.Generic;

namespace IEnumerableTrie.Simple
{
	/// <summary>
	/// Prefix trie of strings: one node per character, values kept on the node of their last character.
	/// </summary>
	public class StringTrie
	{
		private readonly Node _root = new Node();

		/// <summary>
		/// Adds a value under its string.
		/// </summary>
		public void Add(StringTrieNode node)
		{
			var current = _root;

			foreach (char c in node.ToString())
			{
				Node child;
				if (!current.Children.TryGetValue(c, out child))
				{
					child = new Node();
					current.Children.Add(c, child);
				}
				current = child;
			}

			current.Values.Add(node);
		}

		/// <summary>
		/// Every value whose string starts with the prefix, in alphabetical order.
		/// </summary>
		public IEnumerable<StringTrieNode> GetValuesByPrefix(string prefix)
		{
			var current = _root;

			foreach (char c in prefix)
			{
				if (!current.Children.TryGetValue(c, out current))
				{
					yield break;
				}
			}

			var stack = new Stack<Node>();
			stack.Push(current);

			while (stack.Count > 0)
			{
				var node = stack.Pop();

				foreach (var value in node.Values)
				{
					yield return value;
				}

				// Pushed in reverse so the smallest character is visited first
				var children = new List<Node>(node.Children.Values);
				for (int i = children.Count - 1; i >= 0; i--)
				{
					stack.Push(children[i]);
				}
			}
		}

		private class Node
		{
			public readonly SortedDictionary<char, Node> Children = new SortedDictionary<char, Node>();
			public readonly List<StringTrieNode> Values = new List<StringTrieNode>();
		}
	}
}
