/*
 * Singleton registry of every constructed Event, since each Event adds itself when built. DoUpdate
 * advances them all and drops those with HasPlayed set. Clear stops every event and also empties
 * the EventHandler queues.
 */
using System;
using System.Collections.Generic;

namespace Labb4.Event
{
    public sealed class EventManager : tools.Manager
    {
        private static EventManager m_Instance = new EventManager();

        private List<Event> m_Events;

        private EventManager()
        {
            m_Events = new List<Event>();
        }

        public void Clear()
        {
            foreach (Event e in m_Events)
            {
                e.StopEvent();
            }
            m_Events.Clear();
            EventHandler.Instance.Clear();
        }

        public Event GetEvent(string eventConfigFile)
        {
            // Each call builds a new event that registers itself, so asking twice for one file
            // gives two separate events.
            return new Event(eventConfigFile);
        }

        public void AddEvent(Event e)
        {
            m_Events.Add(e);
        }

        protected override void DoUpdate(ref int deltaTime)
        {
            // Finished events are collected and removed after the loop, because removing from a
            // List inside its foreach throws.
            List<Event> eventsToRemove = new List<Event>();
            foreach (Event e in m_Events)
            {
                e.UpdateEvent(ref deltaTime);
                if (e.HasPlayed)
                {
                    eventsToRemove.Add(e);
                }
            }
            foreach (Event e in eventsToRemove)
            {
                m_Events.Remove(e);
            }
        }

        public static EventManager Instance
        {
            get { return m_Instance; }
        }
    }
}
