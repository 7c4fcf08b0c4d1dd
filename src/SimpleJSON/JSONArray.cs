/*
 * Implements a list-backed SimpleJSON array node that keeps its children in order in m_List.
 * Writes arrive by index, by an ignored key or through Add. Out-of-range reads return lazy
 * placeholder nodes instead of throwing. The node renders itself as compact or indented text and
 * can write a tagged binary form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace SimpleJSON {
    public class JSONArray : JSONNode, System.Collections.IEnumerable {
        private List<JSONNode> m_List = new List<JSONNode>();
        public JSONArray() { }

        public override JSONNode this[int aIndex] {
            get {
                // Negative or too-large indexes return a new JSONLazyCreator tied to this array,
                // so a missing element reads as a placeholder rather than throwing.
                if (aIndex < 0 || aIndex >= m_List.Count)
                    return new JSONLazyCreator(this);
                return m_List[aIndex];
            }
            set {
                // Any index outside the list appends whatever its value, so -1 and 100 both add to
                // the end.
                if (aIndex < 0 || aIndex >= m_List.Count)
                    m_List.Add(value);
                else
                    m_List[aIndex] = value;
            }
        }

        public override JSONNode this[string aKey] {
            // Arrays have no keys: a string read always gives a placeholder, and a string write
            // appends and ignores the key.
            get { return new JSONLazyCreator(this); }
            set { m_List.Add(value); }
        }

        public override int Count {
            get { return m_List.Count; }
        }

        public override void Add(string aKey, JSONNode aItem) {
            m_List.Add(aItem);
        }

        public override JSONNode Remove(int aIndex) {
            // An out-of-range index returns null and leaves the list unchanged.
            if (aIndex < 0 || aIndex >= m_List.Count)
                return null;
            JSONNode tmp = m_List[aIndex];
            m_List.RemoveAt(aIndex);
            return tmp;
        }

        public override JSONNode Remove(JSONNode aNode) {
            // Returns the argument whether or not it was found in the list.
            m_List.Remove(aNode);
            return aNode;
        }

        public override IEnumerable<JSONNode> Childs {
            get {
                foreach (JSONNode N in m_List)
                    yield return N;
            }
        }

        public System.Collections.IEnumerator GetEnumerator() {
            foreach (JSONNode N in m_List)
                yield return N;
        }
        public override string ToString() {
            string result = "[ ";
            foreach (JSONNode N in m_List) {
                // The "[ " prefix is 2 characters, so the separator is added only after the first
                // element: items 1 and 2 give "[ 1, 2 ]".
                if (result.Length > 2)
                    result += ", ";
                result += N.ToString();
            }
            result += " ]";
            return result;
        }

        public override string ToString(string aPrefix) {
            string result = "[ ";
            foreach (JSONNode N in m_List) {
                // Each item adds a newline and an indent, so from the second item on the length
                // exceeds 3 and a comma goes before the newline.
                if (result.Length > 3)
                    result += ", ";
                result += "\n" + aPrefix + "   ";
                result += N.ToString(aPrefix + "   ");
            }
            result += "\n" + aPrefix + "]";
            return result;
        }

        public override void Serialize(System.IO.BinaryWriter aWriter) {
            // Layout is one tag byte, then the element count as a 4-byte int from BinaryWriter,
            // then each child in order.
            aWriter.Write((byte)JSONBinaryTag.Array);
            aWriter.Write(m_List.Count);
            for (int i = 0; i < m_List.Count; i++) {
                m_List[i].Serialize(aWriter);
            }
        }

        public bool Contains(JSONNode node)
        {
            foreach (JSONNode N in m_List) {
                // Matches by Value text only, so nodes of different kinds with equal text count as
                // equal.
                if (N.Value == node.Value)
                    return true;

            }
            return false;
        }

    }
}
