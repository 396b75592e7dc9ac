/*
 * Routes named events between scripts. Listeners register a callback under a string name, and
 * triggering that name invokes every callback registered for it. All static methods share one
 * scene instance, found on first use, whose dictionary maps each name to a single UnityEvent.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class EventManager : MonoBehaviour
{
    private static EventManager eventManager;

    private Dictionary<string, UnityEvent> eventDictionary;

    // Initialise the eventManager once
    private static EventManager Instance
    {
        get
        {
            // On first access the scene is searched and the dictionary created; if no EventManager
            // exists, an error is logged and null is returned, so the caller's dictionary access
            // then throws.
            if (!eventManager)
            {
                eventManager = FindObjectOfType(typeof(EventManager)) as EventManager;

                if (!eventManager)
                {
                    Debug.LogError("There needs to be one active EventManger script on a GameObject in your scene.");
                }
                else
                {
                    eventManager.Init();
                }
            }

            return eventManager;
        }
    }

    public static void StartListening(string eventName, UnityAction listener)
    {
        UnityEvent thisEvent = null;

        if (Instance.eventDictionary.TryGetValue(eventName, out thisEvent))
        {
            thisEvent.AddListener(listener);
        }
        else
        {
            // The first listener for a name creates its UnityEvent, so names need no prior
            // registration.
            thisEvent = new UnityEvent();
            thisEvent.AddListener(listener);
            Instance.eventDictionary.Add(eventName, thisEvent);
        }
    }

    // Remove listeners for events
    public static void StopListening(string eventName, UnityAction listener)
    {
        // Checks the cached field instead of Instance, so stopping never starts the scene search.
        if (eventManager == null) return;

        UnityEvent thisEvent = null;

        if (Instance.eventDictionary.TryGetValue(eventName, out thisEvent))
        {
            thisEvent.RemoveListener(listener);
        }
    }

    // Used to trigger events
    public static void TriggerEvent(string eventName)
    {
        UnityEvent thisEvent = null;

        // Triggering a name that has never had a listener does nothing.
        if (Instance.eventDictionary.TryGetValue(eventName, out thisEvent))
        {
            thisEvent.Invoke();
        }
    }

    private void Init()
    {
        if (eventDictionary == null)
        {
            eventDictionary = new Dictionary<string, UnityEvent>();
        }
    }
}
