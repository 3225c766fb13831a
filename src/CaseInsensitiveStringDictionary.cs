/*
 * Lowers every key with ToLower before the base Dictionary adds, removes, checks or reads it, so
 * "Key" and "KEY" name one entry.
 */
using System;
using System.Collections.Generic;

namespace Jalmevio.SWEdit.Utils
{
    public class CaseInsensitiveStringDictionary<TValue> : Dictionary<string, TValue>
    {
        /// <summary>
        /// These members are hidden with new, so calls made through a base Dictionary reference
        /// skip the lowering; a null key throws NullReferenceException.
        /// </summary>
        public new void Add(string key, TValue value)
        {
            base.Add(key.ToLower(), value);
        }

        public new void Remove(string key)
        {
            base.Remove(key.ToLower());
        }
        
        public new bool ContainsKey(string key)
        {
            return base.ContainsKey(key.ToLower());
        }

        public new TValue this[string key] => base[key.ToLower()];
        
        public new bool TryGetValue(string key, out TValue value)
        {
            return base.TryGetValue(key.ToLower(), out value);
        }
    }
}
