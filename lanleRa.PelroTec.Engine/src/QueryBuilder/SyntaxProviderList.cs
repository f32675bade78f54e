/*
 * Keeps an ordered, duplicate-free list of syntax provider classes and finds a class by its short
 * name, ignoring case.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class SyntaxProviderList
    {
        internal readonly List<Type> Items;

        public SyntaxProviderList() : base()
        {
            Items = new List<Type>();
        }

        public int Count{
            get { return GetCount();}
        }

        public Type this[int index]
        {
            get {return Items[index];}
        }

        private int GetCount()
        {
            return Items.Count;
        }

        /// <summary>
        /// Ignores null, types already listed, and types not derived from BaseSyntaxProvider.
        /// BaseSyntaxProvider itself is also rejected, because IsSubclassOf excludes the type
        /// itself.
        /// </summary>
        public void RegisterSyntaxProvider(Type cls)
        {
            if(cls != null && !Items.Contains(cls) && cls.IsSubclassOf(typeof(BaseSyntaxProvider)))
                Items.Add(cls);
        }

        /// <summary>
        /// Compares against Type.Name, not the full name, and returns the first match in
        /// registration order, or null if nothing matches. For example, sqlitesyntaxprovider finds
        /// SQLiteSyntaxProvider.
        /// </summary>
        public Type FindClassByClassName(string className)
        {
            for(int i = 0; i < Count; i++)
            {
                if(string.Compare(className, Items[i].Name, true) == 0)
                    return this[i];
            }
            return null;
        }

        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }

    }
}
