using System;
using System.Collections;
using UnityEngine;
using AudienceNetwork;

namespace AudienceNetwork
{
    public class AdHandler : MonoBehaviour
    {
        // Used to assure the following actions happen in the main thread
        private static readonly System.Collections.Generic.Queue<Action>
            executeOnMainThreadQueue = new System.Collections.Generic.Queue<Action>();

        // Safely adds actions to be executed on the main thread
        public void executeOnMainThread(Action action)
        {
            lock (executeOnMainThreadQueue)
                executeOnMainThreadQueue.Enqueue(action);
        }

        // Loop that executes the main thread queue
        void Update()
        {
            lock (executeOnMainThreadQueue)
                while (executeOnMainThreadQueue.Count > 0)
                    executeOnMainThreadQueue.Dequeue()();
        }

        // Removes itself from parent
        public void removeFromParent()
        {
            Destroy(this);
        }
    }
}
