/*
 * Serializable map record with a name, a starting level and an index reached only through its
 * accessors.
 */
using System;
using UnityEngine;

[Serializable]
    public class MapInfo
    {
        public string Name;
        public int fromLevel;

        private int index;
        public int getIndex()
        {
            return index;
        }
        public void setIndex(int index)
        {
            this.index = index;
        }

}
