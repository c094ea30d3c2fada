// Stand-in for Soomla's core (namespace Soomla): rewards given once, and its logger.
using System;
using System.Collections.Generic;
using Soomla.Store;
using UnityEngine;

namespace Soomla
{
    public abstract class Reward
    {
        /// <summary>
        /// Given rewards are kept only in this in-memory set, which Host.Reset clears, while Soomla
        /// keeps them in its persistent reward storage.
        /// </summary>
        static readonly HashSet<string> given = new HashSet<string>();

        static Reward() { Host.OnReset += given.Clear; }

        public readonly string ID, Name;
        protected Reward(string id, string name) { ID = id; Name = name; }

        public bool Owned { get { return given.Contains(ID); } }

        public void Give()
        {
            if (!given.Add(ID)) return;
            TakeEffect();
        }

        protected abstract void TakeEffect();
    }

    public class VirtualItemReward : Reward
    {
        readonly string associatedItemId;
        readonly int amount;
        public VirtualItemReward(string id, string name, string associatedItemId, int amount) : base(id, name)
        {
            this.associatedItemId = associatedItemId;
            this.amount = amount;
        }
        protected override void TakeEffect() { StoreInventory.GiveItem(associatedItemId, amount); }
    }

    public static class SoomlaUtils
    {
        public static void LogError(string tag, string message) { Debug.LogError(tag + ": " + message); }
    }
}
