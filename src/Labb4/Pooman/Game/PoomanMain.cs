/*
 * Runs a game from start to game over. It owns the deck, the trump and three players: a human in
 * the bottom area and two AI players in the left and right areas. The current phase is kept as the
 * observed subject state, and once Initialize has run, Update drives State.PlayNextStick. The
 * phases call back into DealOneCardToPlayer and SwitchPhase. Phase one ends with the hands
 * switched, the trump published to PoomanRules and phase two led by the trump taker, and phase two
 * ends with a game-over message and a new game.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Labb4.Entity;
using Labb4.Pooman.Players;
using Labb4.Pooman.Misc;
using Labb4.Pooman.Cards;


using patterns;
using tools;

namespace Labb4.Pooman.Game
{
	public class PoomanMain : SubjectForObservation<GameState> , IManager
	{
		public PoomanMain()
		{
			m_Deck = null;
			m_InputManager = InputManager.Instance;

			Table.Instance.Subscribe(this);

			// Setup the players
			PoomanControl control = new PoomanPlayerControl();
			m_Player1 = new Player(control, Table.Instance.BottomArea);
			ControlManager.Instance.SetPlayer1Control(control);

			AiStrategy strategySuit = new AiStrategySuit();
			strategySuit.Subscribe(this);
			PoomanAiControl aiControlSuit = new PoomanAiControl(strategySuit);
			m_AiSuitPlayer = new Player(aiControlSuit, Table.Instance.LeftArea);

			AiStrategy strategyValue = new AiStrategyValue();
			strategyValue.Subscribe(this);
			PoomanAiControl aiControlValue = new PoomanAiControl(strategyValue);
			m_AiValuePlayer = new Player(aiControlValue, Table.Instance.RightArea);

			// Setup the game state objects
			m_Phase1 = new GameStatePhase1(this);
			m_Phase2 = new GameStatePhase2(this);
			// While the deck holds fewer cards than this, the last card is reserved as the trump
			// card: dealing turns it into the trump, and ChanceCard refuses to draw it.
			m_MinimumNumberOfCardsInDeck = 2;

			// Animation name used for the AI players' cards. Reset switches it to "normal" when
			// Properties.OpenCards is set.
			m_StandardDisplayModeForAiCards = "hidden";


			m_Trump = new Trump();
			m_TrumpCard = null;
			m_PlayerWhoTookTheTrump = null;
			m_WasInitialized = false;
		}

		//------------------------------------------------------------------------------
		//								Public member functions
		//------------------------------------------------------------------------------
		public bool DealOneCardToPlayer(Player player, int delay)
		{
			// Does nothing outside phase one, and returns true only when a regular card was dealt.
			// With one card left, that card becomes the trump, goes face down into the player's
			// phase-two hand and is placed near that player. With an empty deck nothing is dealt.
			bool returnValue = false;
			if(State is GameStatePhase1)
			{
				if(m_Deck.Count < m_MinimumNumberOfCardsInDeck)
				{
					if(m_Deck.Count > 0)
					{
						m_PlayerWhoTookTheTrump = player;
						m_TrumpCard = m_Deck.GetTopCard();
						m_TrumpCard.GraphicalRepresentation.Pic.Activate(0, delay);
						m_TrumpCard.GraphicalRepresentation.Pic.SelectAnimation("hidden");

						player.HandPhase2.Cards.Add(m_TrumpCard);
						m_Trump.SetTrump(m_TrumpCard);

						// Default position, also used for the left AI player; the human and the
						// right AI player get their own spots.
						int x = 100;
						int y = 50;
						if(m_PlayerWhoTookTheTrump == m_Player1)
						{
							x = 300;
							y = 400;
						}
						else if(m_PlayerWhoTookTheTrump == m_AiSuitPlayer)
						{
							x = 100;
							y = 50;
						}
						else if(m_PlayerWhoTookTheTrump == m_AiValuePlayer)
						{
							x = 500;
							y = 50;
						}

						m_TrumpCard.GraphicalRepresentation.Pic.Xpos = x;
						m_TrumpCard.GraphicalRepresentation.Pic.Ypos = y;
					}
				}
				else
				{
					returnValue = true;
					string graphicCard = m_StandardDisplayModeForAiCards;
					if(player == m_Player1)
						graphicCard = "normal";

					Card card = m_Deck.GetTopCard();
					card.GraphicalRepresentation.Pic.Activate(0,delay);
					card.GraphicalRepresentation.Pic.SelectAnimation(graphicCard);

					player.CurrentHand.Cards.Add(card);

					Event.Event evt = null;
					// The deal event file is chosen by the receiving player's area, which is
					// bottom unless it is left or right. A missing event is skipped.
					string path = Properties.Instance.StartPath + "resources\\configfiles\\events\\event_deal_";
					string areaName = "bottom";
					string ending = ".txt";
					if(player.Area == Table.Instance.LeftArea)
					{
						areaName = "left";
					}
					if(player.Area == Table.Instance.RightArea)
					{
						areaName = "right";
					}
					evt = Event.EventManager.Instance.GetEvent(path + areaName + ending);
					if(evt != null)
					{
						Event.EventHandler.Instance.AddEventToTimedQueue(evt);
					}

				}
			}
			return returnValue;
		}
		public bool ChanceCard(Player player)
		{
			bool returnValue = false;
			// Drawing is refused while any card in the hand is selected. A drawn card joins the
			// hand already selected and is placed at 500,400, and true is returned only when a
			// card was drawn.
			if(player.CurrentHand.SelectedCards() == 0)
			{
				if(m_Deck.Count >= m_MinimumNumberOfCardsInDeck)
				{
					Card card = m_Deck.GetTopCard();
					card.GraphicalRepresentation.Pic.Activate();
					card.GraphicalRepresentation.Pic.SelectAnimation("normal");
					card.GraphicalRepresentation.Pic.Xpos = 500;
					card.GraphicalRepresentation.Pic.Ypos = 400;
					card.SelectCard(true);

					player.CurrentHand.Cards.Add(card);

					returnValue = true;
				}
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("You can not have cards on hand selected when chancing from the deck.\nFor help press F1.","Pooman Rulebook");
			}
			return returnValue;
		}
		/// <summary>
		/// Starts a fresh game with a new shuffled deck and every player back on the first hand.
		/// Phase one begins with the human leading, and ResetPhase queues the deal.
		/// </summary>
		public void ResetGame()
		{
			Reset();

			m_Deck.Shuffle();
			m_Deck.ResetAllCards();

			m_Player1.SwitchToHand1();
			m_AiSuitPlayer.SwitchToHand1();
			m_AiValuePlayer.SwitchToHand1();

			SetSubjectsState(m_Phase1);
			State.ResetPhase(m_Player1);
			PlayerManager.Instance.SortAndPositionCards();

			Labb4.Event.EventHandler.Instance.AddEventAndPlay(Labb4.Event.EventManager.Instance.GetEvent(
				Properties.Instance.StartPath + "resources\\configfiles\\events\\event_winner_penguine.txt"));
		}
		/// <summary>
		/// Resets, then rebuilds the game from a saved file. All loads run between PrepareForLoad
		/// and FinishUpLoad. A phase value other than 1 or 2 leaves the current state in place.
		/// Sorting and positioning run even when the file fails to open.
		/// </summary>
		public void ResetGame(string fileName)
		{
			//---------------------------------------------
			//			Start of reset code
			//---------------------------------------------
			Reset();

			// Reset never touches CurrentRound and clears the trump only when a deck already
			// existed, so both are cleared here.
			m_Trump.ResetTrump();
			Rules.PoomanRules.Instance.CurrentRound = null;
			Rules.PoomanRules.Instance.CurrentTrump = null;


			//---------------------------------------------
			//			Start of load code
			//---------------------------------------------
			Config config = new Config();
			if(Main.MainForm.ErrorCheck(config.Open(fileName)))
			{
				int phaseAsInt = 0;
				if(Main.MainForm.ErrorCheck(config.GetInt("phase",ref phaseAsInt)))
				{
					if(phaseAsInt == 1)
					{
						SetSubjectsState(m_Phase1);
					}
					if(phaseAsInt == 2)
					{
						SetSubjectsState(m_Phase2);

						// If this is phase2 the card used to check for trump must be loaded & positioned
						string suit = "";
						if(Main.MainForm.ErrorCheck(config.GetString("trump",ref suit)))
						{
							m_Trump.SetTrump((Card.Suit)Enum.Parse(typeof(Card.Suit),suit));
							Rules.PoomanRules.Instance.CurrentTrump = m_Trump;
						}
					}

					
					// Inform the PoomanRules so its ok to do Get...() calls!
					Rules.PoomanRules.Instance.PrepareForLoad();

					m_Deck.Load(config,"deck");

					State.Load(config);

					m_Player1.Load(config,"player_1");
					m_AiSuitPlayer.Load(config, "ai_suit_player");
					m_AiValuePlayer.Load(config,"ai_value_player");

					Rules.PoomanRules.Instance.FinishUpLoad();


					// Sort the cards
					m_Player1.CurrentHand.Cards.Sort();
					m_AiSuitPlayer.CurrentHand.Cards.Sort();
					m_AiValuePlayer.CurrentHand.Cards.Sort();
				}
			}
			PlayerManager.Instance.SortAndPositionCards();
		}
		/// <summary>
		/// Writes "trump" only in phase two, then "phase", then the deck with every card marked
		/// hidden, the state, and each player under its own prefix. ResetGame(fileName) reads these
		/// keys back.
		/// </summary>
		public void SaveGame(string fileName)
		{
			List<string> fileContent = new List<string>();

			string phase = "1";
			if(State is GameStatePhase2)
			{
				phase = "2";
				fileContent.Add("trump " + m_Trump.TrumpSuit);
			}
			fileContent.Add("phase " + phase);


			m_Deck.Save(fileContent,"deck", "hidden");
			State.Save(fileContent);
			m_Player1.Save(fileContent,"player_1");
			m_AiSuitPlayer.Save(fileContent,"ai_suit_player");
			m_AiValuePlayer.Save(fileContent,"ai_value_player");

			ListFileTool listTool = new ListFileTool();
			listTool.SaveListToFile(fileName,fileContent,true);
		}
		/// <summary>
		/// From phase one, LastActionOfThePhase gives the table cards to the player at
		/// PlayerManager index 1. Every player then moves to the second hand, sorted and
		/// positioned, the trump becomes the rules' current trump, and phase two starts with the
		/// trump taker leading. From phase two, the game-over message depends on whether the Pooman
		/// is the human, and then a new game starts.
		/// </summary>
		public void SwitchPhase()
		{
			if(State is GameStatePhase1)
			{
				State.LastActionOfThePhase();

				m_Player1.SwitchToHand2("normal");
				m_Player1.CurrentHand.Cards.Sort();
				m_Player1.PositionCards();

				m_AiSuitPlayer.SwitchToHand2(m_StandardDisplayModeForAiCards);
				m_AiSuitPlayer.CurrentHand.Cards.Sort();
				m_AiSuitPlayer.PositionCards();

				m_AiValuePlayer.SwitchToHand2(m_StandardDisplayModeForAiCards);
				m_AiValuePlayer.CurrentHand.Cards.Sort();
				m_AiValuePlayer.PositionCards();

				Rules.PoomanRules.Instance.CurrentTrump = m_Trump;

				// Create the event that will play the sound of the trump
				string trumpEvent = Properties.Instance.StartPath + "resources\\configfiles\\events\\event_trumph_is_" + m_Trump.TrumpSuit + ".txt";
				Labb4.Event.Event evt = Labb4.Event.EventManager.Instance.GetEvent(trumpEvent);
				if(evt != null)
				{
					Labb4.Event.EventHandler.Instance.AddEventAndPlay(evt);
				}


				Table.Instance.CardsOnTable.Clear();
				SetSubjectsState(m_Phase2);
				State.ResetPhase(m_PlayerWhoTookTheTrump);
			}
			else
			{
				Player plPooman = PlayerManager.Instance.GetPooman();
				if(plPooman != null)
				{
					if(plPooman == m_Player1)
					{
						System.Windows.Forms.MessageBox.Show("You are the Pooman! :P You loose.","Game Over");
					}
					else
					{
						System.Windows.Forms.MessageBox.Show("You are NOT the Pooman! :) Good for you.","Game Over");
					}
				}
				ResetGame();
			}
		}
		#region IManager
		public void Initialize()
		{
			// Runs only once until TearDown, and PoomanRules receives this instance before the
			// first game starts.
			if(!m_WasInitialized)
			{
				Rules.PoomanRules.Instance.MainPoo = this;

				ResetGame();
				m_WasInitialized = true;
			}
		}
		public void TearDown()
		{
			if(m_WasInitialized)
			{
				m_WasInitialized = false;
			}
		}
		public void Update(ref int deltaTime)
		{
			// Does nothing before Initialize or after TearDown.
			if(m_WasInitialized)
			{ 
				State.PlayNextStick(deltaTime);
			}
		}
		#endregion IManager

		//------------------------------------------------------------------------------
		//								Private member functions
		//------------------------------------------------------------------------------
		private void Reset()
		{
			// Clears the shared managers, recreates the background and then replaces the deck. On
			// the first call there is no old deck, so only a new Deck is made. Later calls also
			// empty the old deck, clear the players' cards and the table, and reset the trump.
			Event.EventManager.Instance.Clear();
			EntityManager.Instance.Clear();
			ControlManager.Instance.Clear();

			PictureEntityFactory backgroundFactory = new PictureEntityFactory();
			backgroundFactory.GetProduct(Properties.Instance.StartPath + "resources\\configfiles\\background.txt").Activate();

			m_StandardDisplayModeForAiCards = "hidden";
			if(Properties.Instance.OpenCards)
				m_StandardDisplayModeForAiCards = "normal";

			if(m_Deck != null)
			{
				m_Deck.Remove(m_Deck);
				PlayerManager.Instance.ClearAllPlayersCards();
				Table.Instance.ClearTable();
				m_Deck = new Deck();
				m_Trump.ResetTrump();
				Rules.PoomanRules.Instance.CurrentTrump = null;
			}
			else
			{
				m_Deck = new Deck();
			}
		}
		//------------------------------------------------------------------------------
		//								Member variables
		//------------------------------------------------------------------------------
		private Deck m_Deck;
		private int m_MinimumNumberOfCardsInDeck;

		private InputManager m_InputManager;

		private Player m_AiSuitPlayer;
		private Player m_AiValuePlayer;
		private Player m_Player1;

		private GameStatePhase1 m_Phase1;
		private GameStatePhase2 m_Phase2;

		private string m_StandardDisplayModeForAiCards;

		/// <summary>
		/// The trump as a simple "holder".
		/// </summary>
		private Trump m_Trump;

		/// <summary>
		/// The card holding the information about the suit that is trump
		/// </summary>
		private Card m_TrumpCard;
		/// <summary>
		/// Set when the trump card is dealt. It decides where that card is drawn and which player
		/// leads phase two.
		/// </summary>
		private Player m_PlayerWhoTookTheTrump;
		private bool m_WasInitialized;


	}
}
