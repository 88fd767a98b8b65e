/*
 * Attribute definitions of a DTD. AttDef holds one attribute's name, type, enumerated values,
 * default and presence, and starts as CDATA with DEFAULT presence. AttList stores the definitions
 * by name.
 */
#pragma warning disable 1591

using System;
using System.Collections;

namespace SelbeDor.Web.Sgml
{
    public class AttDef {
        public string		Name;
        public AttributeType Type;
        public string[]		EnumValues;
        public string		Default;
        public AttributePresence Presence;

        public AttDef(string name){
            Name = name; 
            Type = AttributeType.CDATA; 
            EnumValues = null;
            Default = null;
            Presence = AttributePresence.DEFAULT;
        }

        public void SetType(string type){
            // The name is matched without regard to case. A type name that the enum lacks makes
            // Enum.Parse throw, and this method does not catch it.
            Type = (AttributeType)Enum.Parse(typeof(AttributeType), type, true);
        }

        public bool SetPresence(string token){
            // An empty token fails at token[0] before any parsing takes place.
            if (token[0] == '#') {
                try {
                    // A token "#X" looks up "X" without regard to case. An unknown name returns
                    // false and leaves Presence as it was.
                    Presence = (AttributePresence)Enum.Parse(typeof(AttributePresence), token.Substring(1), true);
                } catch (Exception) {
                    return false;
                }
            } else
                Presence = AttributePresence.DEFAULT;

            return true;
        }
    }

    public class AttList : IEnumerable {
        Hashtable AttDefs;

        public AttList(){
            AttDefs = new Hashtable();
        }

        public void Add(AttDef a){
            try {
                // Hashtable.Add throws on a key that is already there, so the first definition of
                // a name is kept and later ones are dropped without notice.
                AttDefs.Add(a.Name, a);
            } catch (ArgumentException) {
            }
        }

        public AttDef this[string name] {
            get { 
                // Names are matched case-sensitively, and a name that is not stored returns null.
                return (AttDef)AttDefs[name];
            }
        }

        public IEnumerator GetEnumerator() {
            // Definitions are enumerated in the Hashtable's order, not in the order they were
            // added.
            return AttDefs.Values.GetEnumerator();
        }
    }
}
