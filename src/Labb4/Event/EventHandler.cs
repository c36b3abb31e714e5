/*
 * Singleton scheduler that starts events in three ways. A timed queue starts one event each time a
 * running counter passes a randomly spaced deadline. A sequential queue plays its events one after
 * another. An immediate list starts its events on the next update. DoUpdate handles the three in
 * that order, and DoInitialize reads the bounds of the random gap from eventhandler.txt.
 */
using System;
using System.Collections.Generic;
using tools;
using Labb4.Main;
using Labb4.Pooman.Game;
namespace Labb4.Event
{
    public sealed class EventHandler : tools.Manager
    {
        private static EventHandler m_Instance = new EventHandler();

        private List<Event> m_TimedEventQueue;
        private List<Event> m_EventQueue;
        private List<Event> m_ImmediateEvents;

        private int m_MinEventDistance;
        private int m_MaxEventDistance;

        /// <summary>
        /// Counter value after which the next timed event may start. It begins at 0, so the first
        /// timed event starts on the first update with a positive deltaTime.
        /// </summary>
        private int m_NextEvent;
        private int m_Counter;

        private EventHandler()
        {
            m_TimedEventQueue = new List<Event>();
            m_EventQueue = new List<Event>();
            m_ImmediateEvents = new List<Event>();

            m_MinEventDistance = 0;
            m_MaxEventDistance = 0;

            m_NextEvent = 0;
            
            m_Counter = 0;
        }

        public void AddEventToTimedQueue(Event e)
        {
            m_TimedEventQueue.Add(e);
        }

        public void AddEventToQueue(Event e)
        {
            m_EventQueue.Add(e);
            // Only an event that lands in an empty queue starts here; later ones are started by
            // DoUpdate once the one ahead stops playing.
            if (m_EventQueue.Count < 2)
            {
                e.PlayEvent();
            }
        }

        public void AddEventAndPlay(Event e)
        {
            m_ImmediateEvents.Add(e);
        }

        public bool EventIsInQueue(Event e)
        {
            // True if the event waits in any of the three lists; an event already removed from the
            // sequential queue, or started from the immediate list, is not found.
            return (m_TimedEventQueue.Contains(e) | m_EventQueue.Contains(e) | m_ImmediateEvents.Contains(e));
        }

        public void Clear()
        {
            m_TimedEventQueue.Clear();
            m_EventQueue.Clear();
            m_ImmediateEvents.Clear();
            // m_Counter is not reset, so after Clear the next timed event added starts on the
            // following update.
            m_NextEvent = 0;
        }

        protected override void DoInitialize()
        {
            Config config = new Config();

            config.Open(Properties.Instance.StartPath + "resources\\configfiles\\eventhandler.txt");
            MainForm.ErrorCheck(config.GetInt("min_event_distance", ref m_MinEventDistance));
            MainForm.ErrorCheck(config.GetInt("max_event_distance", ref m_MaxEventDistance));
        }

        protected override void DoUpdate(ref int deltaTime)
        {
            m_Counter += deltaTime;
            // With the timed queue empty, the deadline stays passed, so the next timed event added
            // starts on the following update.
            if (m_Counter > m_NextEvent)
            {
                TriggerNextEvent();
            }
            
            if (m_ImmediateEvents.Count > 0)
            {
                foreach (Event e in m_ImmediateEvents)
                {
                    e.PlayEvent();
                }
                m_ImmediateEvents.Clear();
            }

            if (m_EventQueue.Count > 0)
            {
                // The head leaves once it stops playing, through StopEvent or an endevent entry,
                // and the next one is started in the same update.
                if (!m_EventQueue[0].Playing)
                {
                    m_EventQueue.RemoveAt(0);
                    if (m_EventQueue.Count > 0)
                    {
                        m_EventQueue[0].PlayEvent();
                    }
                }
            }

        }

        public static EventHandler Instance
        {
            get { return m_Instance; }
        }

        private void TriggerNextEvent()
        {
            if (m_TimedEventQueue.Count > 0)
            {
                Event e = m_TimedEventQueue[0];
                m_TimedEventQueue.RemoveAt(0);
                // The next deadline is the current counter plus a random gap within the configured
                // bounds; counter 5000 with bounds 2000 and 4000 gives a deadline between 7000 and
                // 9000.
                m_NextEvent = m_Counter + Randomizer.Instance.Next(m_MinEventDistance, m_MaxEventDistance);
                e.PlayEvent();
            }
        }

    }
}
