/*
 * Loads a scripted event from a config file and plays it as a timeline. The constructor can build
 * a picture entity, a sprite entity, a shared movement controller and a sound. It then reads a
 * list of timed EventInfo entries and registers the event with EventManager. PlayEvent activates
 * the entities and restarts a counter. UpdateEvent adds each deltaTime and runs the next due
 * entry, which can play the sound, switch the sprite's animation, or end the event. Ending, by
 * StopEvent or an endevent entry, sets HasPlayed, which is how EventManager knows to drop the
 * event.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Labb4.Entity;
using Labb4.Media.Sfx;
using Labb4.Media;
using Labb4.Main;
using Labb4.Pooman.Game;
namespace Labb4.Event
{
    public class Event
    {
        /// <summary>
        /// Each entity and the audio stay null when their flag is off or loading fails; every use
        /// below checks for null.
        /// </summary>
        private BasicEntity m_EventImage;
        private BasicEntity m_EventAnimation;
        private Audio m_EventAudio;
        /// <summary>
        /// Entries are consumed from the front as they fire. Only the head is checked, so entries
        /// fire in list order whatever their times, and a replay sees only entries not yet run.
        /// </summary>
        private List<EventInfo> m_EventSpecs;
        /// <summary>
        /// Used here only as the source of CurrentTime when activating entities.
        /// </summary>
        private EntityManager m_Time;
        /// <summary>
        /// Time since PlayEvent, in the same units as deltaTime, and compared against
        /// EventInfo.Time.
        /// </summary>
        private int m_Counter;
        private bool m_Playing;
        private bool m_HasPlayed;
        public Event(string eventConfigFile)
        {
            m_EventImage = null;
            m_EventAnimation = null;
            m_EventAudio = null;
            m_EventSpecs = new List<EventInfo>();
            m_Time = EntityManager.Instance;
            m_Counter = 0;
            m_Playing = false;
            m_HasPlayed = false;

            patterns.FactoryMethod<BasicEntity> factory = null;

            tools.Config configFile = new tools.Config();
            if (MainForm.ErrorCheck(configFile.Open(eventConfigFile)))
            {
                bool hasPicture = false, hasAnimation = false,
                    hasControler = false, hasSound = false;
                // All four flags must read successfully. Otherwise no controller, entity or sound
                // is loaded, though the timeline below is still read.
                if (MainForm.ErrorCheck(configFile.GetBool("event_animation", ref hasAnimation))
                    && MainForm.ErrorCheck(configFile.GetBool("event_picture", ref hasPicture))
                    && MainForm.ErrorCheck(configFile.GetBool("event_control", ref hasControler))
                    && MainForm.ErrorCheck(configFile.GetBool("event_sound", ref hasSound)))
                {
                    // Load the controler ( if there is one )
                    Control controler = null;
                    if (hasControler)
                    {
                        string controlType = "";
                        if (MainForm.ErrorCheck(configFile.GetString("event_control_type", ref controlType)))
                        {
                            // A control type other than destination or macro leaves the controller
                            // null.
                            if (controlType.Equals("destination"))
                            {
                                controler = new ControlDestination();
                            }
                            if (controlType.Equals("macro"))
                            {
                                string macroFile = "";
                                if (MainForm.ErrorCheck(configFile.GetString("control_macro_file", ref macroFile)))
                                {
                                    // This path, like every file path read here, is taken relative
                                    // to Properties.Instance.StartPath.
                                    controler = new ControlPadMacro(Properties.Instance.StartPath + macroFile);
                                }
                            }
                        }
                    }

                    // Load the picture entity
                    if (hasPicture)
                    {
                        string pEntityConfigFile = "";
                        if (MainForm.ErrorCheck(configFile.GetString("picture_entity_config_file", ref pEntityConfigFile)))
                        {
                            factory = new PictureEntityFactory();
                            // The factory returns null on a bad file; the event then has no picture.
                            m_EventImage = factory.GetProduct(Properties.Instance.StartPath + pEntityConfigFile);
                            int xpos = 0, ypos = 0;
                            float direction = 0, velocity = 0;
                            // Position, direction and velocity from this event's file replace the
                            // values from the entity's own file, but only when all four read;
                            // otherwise the entity keeps its own.
                            if (m_EventImage != null
                                && MainForm.ErrorCheck(configFile.GetInt("image_entity_x", ref xpos))
                                && MainForm.ErrorCheck(configFile.GetInt("image_entity_y", ref ypos))
                                && MainForm.ErrorCheck(configFile.GetFloat("image_entity_dir", ref direction))
                                && MainForm.ErrorCheck(configFile.GetFloat("image_entity_vel", ref velocity)))
                            {
                                m_EventImage.Xpos = xpos;
                                m_EventImage.Ypos = ypos;
                                m_EventImage.Direction = direction;
                                m_EventImage.Velocity = velocity;
                            }

                            // When the flag is set, the controller is assigned even if it stayed
                            // null.
                            if (hasControler && m_EventImage != null)
                            {
                                m_EventImage.Controler = controler;
                                if (controler is ControlDestination)
                                {
                                    // Destinations come from this event's file, not from the
                                    // entity's file.
                                    LoadDestinations(controler, configFile);
                                }
                            }
                        }
                    }

                    // Load the animation entity
                    if (hasAnimation)
                    {
                        string sEntityConfigFile = "";
                        if (MainForm.ErrorCheck(configFile.GetString("sprite_entity_config_file", ref sEntityConfigFile)))
                        {
                            factory = new SpriteEntityFactory();
                            m_EventAnimation = factory.GetProduct(Properties.Instance.StartPath + sEntityConfigFile);
                            int xpos = 0, ypos = 0;
                            float direction = 0, velocity = 0;
                            if (m_EventAnimation != null
                                && MainForm.ErrorCheck(configFile.GetInt("sprite_entity_x", ref xpos))
                                && MainForm.ErrorCheck(configFile.GetInt("sprite_entity_y", ref ypos))
                                && MainForm.ErrorCheck(configFile.GetFloat("sprite_entity_dir", ref direction))
                                && MainForm.ErrorCheck(configFile.GetFloat("sprite_entity_vel", ref velocity)))
                            {
                                m_EventAnimation.Xpos = xpos;
                                m_EventAnimation.Ypos = ypos;
                                m_EventAnimation.Direction = direction;
                                m_EventAnimation.Velocity = velocity;
                            }

                            // Both entities get the same controller object. Because the same keys
                            // are read again, its destination list ends up matching what the
                            // picture loaded.
                            if (hasControler && m_EventAnimation != null)
                            {
                                m_EventAnimation.Controler = controler;
                                if (controler is ControlDestination)
                                {
                                    // The one shared controller may hold the picture's copy.
                                    ((ControlDestination)controler).RemoveAllDestinations();
                                    LoadDestinations(controler, configFile);
                                }
                            }
                        }
                    }

                    // Load the Sound
                    if (hasSound)
                    {
                        string soundFile = "";
                        if (MainForm.ErrorCheck(configFile.GetString("event_sound_file", ref soundFile)))
                        {
                            // Stays null if the sound file key is missing, so playsound entries
                            // are then discarded without playing.
                            m_EventAudio = MediaManager.Instance.GetAudio(Properties.Instance.StartPath + soundFile);
                        }
                    }
                }

                int numberOfInfos = 0;
                // This is read whenever the file opens, even if the flag reads above failed.
                if (MainForm.ErrorCheck(configFile.GetInt("event_infos", ref numberOfInfos)))
                {
                    string eventInfo = "event_info_";
                    string eventInfoTask = "_task";
                    string eventInfoTime = "_time";
                    string eventInfoSpecsNbr = "_specs";
                    string eventInfoSpec = "_spec_";
                    string task = "";
                    int time = 0;
                    int numberOfSpecs = 0;
                    string specs = "";
                    EventInfo info = null;

                    for (int i = 0; i < numberOfInfos; i++)
                    {
                        // Keys take the form event_info_<i>_task, _time, _specs and
                        // event_info_<i>_spec_<j>. An entry missing one of the first three is
                        // skipped. A missing spec is skipped alone, which lowers the Count the
                        // task checks rely on.
                        if (MainForm.ErrorCheck(configFile.GetString(eventInfo + i.ToString() + eventInfoTask, ref task))
                            && MainForm.ErrorCheck(configFile.GetInt(eventInfo + i.ToString() + eventInfoTime, ref time))
                            && MainForm.ErrorCheck(configFile.GetInt(eventInfo + i.ToString() + eventInfoSpecsNbr, ref numberOfSpecs)))
                        {
                            // The variables above are reused between iterations, but each entry
                            // gets a fresh EventInfo, so entries never share a spec list.
                            info = new EventInfo(time, task);

                            for (int j = 0; j < numberOfSpecs; j++)
                            {
                                if (MainForm.ErrorCheck(configFile.GetString(eventInfo + i.ToString() + eventInfoSpec + j.ToString(), ref specs)))
                                {
                                    info.AddSpecifics(specs);
                                }
                            }
                            m_EventSpecs.Add(info);
                        }

                    }
                }
            }
            // Registration happens even when the file could not be opened; such an event has no
            // entries, so it only ends through StopEvent.
            EventManager.Instance.AddEvent(this);
        }

        public void PlayEvent()
        {
            // The counter restarts, but entries already consumed are not restored.
            m_Playing = true;
            m_Counter = 0;
            if (m_EventImage != null)
                m_EventImage.Activate(m_Time.CurrentTime);
            if (m_EventAnimation != null)
                m_EventAnimation.Activate(m_Time.CurrentTime);
        }

        public void StopEvent()
        {
            m_Playing = false;
            // HasPlayed makes EventManager drop this event on its next update.
            m_HasPlayed = true;
            if (m_EventImage != null)
            {
                m_EventImage.Deactivate();
            }
            if (m_EventAnimation != null)
            {
                m_EventAnimation.Deactivate();
            }
        }

        public void UpdateEvent(ref int deltaTime)
        {
            if (m_Playing)
            {
                m_Counter += deltaTime;
                // At most one entry runs per update even if several are overdue; the others follow
                // on later updates. Because the test is strict, an entry at time 0 runs on the
                // first update with a positive deltaTime.
                if ( m_EventSpecs.Count > 0 && (m_Counter > m_EventSpecs[0].Time))
                {
                    EventInfo info = m_EventSpecs[0];
                    // The entry is removed before it is acted on, so it never runs twice, and one
                    // whose checks fail is still discarded.
                    m_EventSpecs.RemoveAt(0);

                    if ( info.Task.Equals("playsound") && m_EventAudio != null && info.Count == 2 )
                    {
                        // playsound needs exactly two specs, both integer text, since int.Parse
                        // throws on anything else.
                        m_EventAudio.Play(int.Parse(info[0]), int.Parse(info[1]) );
                    }

                    if ( info.Task.Equals("playanimation") && m_EventAnimation != null && info.Count == 1)
                    {
                        // The single spec is passed as an animation name, and SpriteEntity ignores
                        // names it does not know.
                        m_EventAnimation.SelectAnimation(info[0]);
                    }

                    // Has the same effect as StopEvent; any later entries stay unread.
                    if ( info.Task.Equals("endevent") )
                    {
                        if (m_EventImage != null)
                        {
                            m_EventImage.Deactivate();
                        }
                        if (m_EventAnimation != null)
                        {
                            m_EventAnimation.Deactivate();
                        }
                        m_Playing = false;
                        m_HasPlayed = true;
                    }
                }
            }
        }

        public void AddEventInfo(EventInfo info)
        {
            // Appended at the end, so it fires after every earlier entry whatever its time.
            m_EventSpecs.Add(info);
        }

        public bool Playing
        {
            get { return m_Playing; }
        }

        public bool HasPlayed
        {
            get { return m_HasPlayed; }
        }

        /// <summary>
        /// Reads control_destinations, then control_destination_&lt;i&gt;_x, _y and _vel for each
        /// i, adding destinations in index order. One with a missing key is skipped and the rest
        /// still load.
        /// </summary>
        private void LoadDestinations(Control control, tools.Config config)
        {
            int numberOfDestinations = 0;
            if ( MainForm.ErrorCheck(config.GetInt("control_destinations", ref numberOfDestinations)) )
            {
                string destinationName = "control_destination_";
                string destinationX = "_x";
                string destinationY = "_y";
                string destinationVelocity = "_vel";
                int x = 0, y = 0;
                float vel = 0;

                for ( int i = 0; i < numberOfDestinations; i++)
                {
                    if ( MainForm.ErrorCheck(config.GetInt(destinationName + i.ToString() + destinationX, ref x))
                        && MainForm.ErrorCheck(config.GetInt(destinationName + i.ToString() + destinationY, ref y))
                        && MainForm.ErrorCheck(config.GetFloat(destinationName + i.ToString() + destinationVelocity, ref vel)))
                    {
                        control.AddDestination(x, y, vel);
                    }
                }
            }
        }
    }
}
