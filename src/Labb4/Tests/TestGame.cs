/*
 * NUnit tests for a whole game driven through PoomanMain: dealing, the chance draw, the phase
 * switch, the computer player's turn, and saving and opening games. NewGame repeats MainForm's
 * start on the shared singletons: start the sound system, remove the players, clear the table,
 * then create a main that adds its own players and initialize it. Save writes the game to a temp
 * file and reopens it as a Config. Tests then read counts and cards by key, and ReadInt and
 * ReadString fail the test on a missing key. The last test builds a saved game from chosen cards
 * with TakeCards and hand-written save lines.
 */
using System.Collections.Generic;
using System.IO;
using NUnit.Framework;
using Labb4.Main;
using Labb4.Media.Sfx;
using Labb4.Pooman.Cards;
using Labb4.Pooman.Game;
using Labb4.Pooman.Players;
using Labb4.Rules;
using tools;

namespace Labb4.Tests {
	// --------------------------------------------------------------------------
	//                                                              TestGame
	// --------------------------------------------------------------------------

	[TestFixture]
	public class TestGame {

		// -- helpers --
		private void ClearPlayers() {
			// PlayerManager is a singleton that keeps its players between tests; removing index 0
			// until it is empty clears it.
			while (PlayerManager.Instance.Count > 0) {
				PlayerManager.Instance.RemoveAt(0);
			}
		}

		/// <summary>
		/// Starts a game as MainForm does: the main's own three players, then Initialize. Other
		/// tests' cards are taken off the shared table first.
		/// </summary>
		private PoomanMain NewGame() {
			FMODManager.Instance.Initialize();
			ClearPlayers();
			Table.Instance.ClearTable();
			PoomanMain main = new PoomanMain();
			main.Initialize();
			return main;
		}

		private Config Save(PoomanMain main, string path) {
			main.SaveGame(path);
			Config config = new Config();
			config.Open(path);
			return config;
		}

		private int ReadInt(Config config, string key) {
			// The -1 is only a start value; the assert on Failed is what catches a missing key.
			int value = -1;
			Assert.IsFalse(config.GetInt(key, ref value).Failed, key);
			return value;
		}

		private string ReadString(Config config, string key) {
			string value = "";
			Assert.IsFalse(config.GetString(key, ref value).Failed, key);
			return value;
		}

		private string HandText(Player player) {
			List<string> cards = new List<string>();
			foreach (Card card in player.CurrentHand.Cards) {
				cards.Add(card.ToString());
			}
			// The card texts are sorted, so two hands with the same cards compare equal whatever
			// order they are held in.
			cards.Sort();
			return string.Join(", ", cards.ToArray());
		}

		private CardPile TakeCards(Deck deck, params Card.Rank[] ranks) {
			CardPile pile = new CardPile();
			foreach (Card.Rank rank in ranks) {
				// Suits cycle with the card's position in the pile. King, Two, Three become King
				// of Spades, Two of Hearts and Three of Diamonds, so the nine chosen cards are all
				// different.
				Card.Suit suit = (Card.Suit)(pile.Count % 4);
				pile.Add(deck.GetAndRemoveCard(suit, rank));
			}
			return pile;
		}


		// -- tests --
		[Test]
		public void TestStartAndClose() {
			ClearPlayers();
			// Set to zero before the form starts, so a match below proves the value was read from
			// settings.txt.
			Properties.Instance.DisplayTimeForWonCards = 0;
			MainForm form = new MainForm();

			// The start reads the settings file and deals three cards to each player.
			Config settings = new Config();
			settings.Open(Properties.Instance.StartPath + "resources\\configfiles\\settings.txt");
			Assert.AreEqual(ReadInt(settings, "display_time"), Properties.Instance.DisplayTimeForWonCards);
			Assert.AreEqual(3, PlayerManager.Instance.Count);
			for (int i = 0; i < 3; i++) {
				Assert.AreEqual(3, PlayerManager.Instance[i].CurrentHand.Cards.Count);
			}

			// Closing tears the managers down: the sound system no longer loads sounds.
			form.Close();
			FMOD.Sound sound = null;
			// CreateSound returning ERR_UNINITIALIZED is the sign that closing the form closed the
			// sound system.
			Assert.AreEqual(FMOD.RESULT.ERR_UNINITIALIZED, FMODManager.Instance.SoundSystem.CreateSound(
				Properties.Instance.StartPath + "resources\\sounds\\deal.wav", ref sound));
		}// TestStartAndClose


		[Test]
		public void TestNewGameDealsAgain() {
			PoomanMain main = NewGame();
			Player human = PlayerManager.Instance[0];
			main.ChanceCard(human);
			// Three dealt cards plus the chance card.
			Assert.AreEqual(4, human.CurrentHand.Cards.Count);

			main.ResetGame();
			for (int i = 0; i < 3; i++) {
				Assert.AreEqual(3, PlayerManager.Instance[i].CurrentHand.Cards.Count);
			}
			// 52 cards minus three hands of three leaves 43 in the deck after the new deal.
			Assert.AreEqual(43, ReadInt(Save(main, Path.GetTempFileName()), "deck"));
		}// TestNewGameDealsAgain


		[Test]
		public void TestChanceTakesTheTopCard() {
			PoomanMain main = NewGame();
			Player human = PlayerManager.Instance[0];
			// Saved before the draw, so the deck's top card can be read from this save.
			Config before = Save(main, Path.GetTempFileName());

			Assert.IsTrue(main.ChanceCard(human));

			// Index 3 is the fourth card, the one just drawn, and it arrives selected.
			Card card = human.CurrentHand.Cards[3];
			Assert.IsTrue(card.Selected);
			// deckcard_42 is the last of the 43 saved deck cards, the one the chance takes.
			Assert.AreEqual(ReadString(before, "deckcard_42_suit"), card.SuitOfCard.ToString());
			Assert.AreEqual(ReadString(before, "deckcard_42_rank"), card.RankOfCard.ToString());
			Assert.AreEqual(42, ReadInt(Save(main, Path.GetTempFileName()), "deck"));
		}// TestChanceTakesTheTopCard


		[Test]
		public void TestSwitchPhaseThenSaveAndOpen() {
			PoomanMain main = NewGame();
			main.SwitchPhase();

			List<string> hands = new List<string>();
			for (int i = 0; i < 3; i++) {
				Player player = PlayerManager.Instance[i];
				// After the switch, each player plays from its phase 2 hand.
				Assert.AreSame(player.HandPhase2, player.CurrentHand);
				hands.Add(HandText(player));
			}
			Assert.IsNotNull(PoomanRules.Instance.CurrentTrump);
			Assert.IsInstanceOf<SetOfRulesPhase2>(PoomanRules.Instance.Rules);

			string path = Path.GetTempFileName();
			Card.Suit trump = PoomanRules.Instance.CurrentTrump.TrumpSuit;
			main.SaveGame(path);
			// A plain reset returns to the phase 1 rules. Opening the save must then bring back
			// phase 2, the trump suit and every hand.
			main.ResetGame();
			Assert.IsInstanceOf<SetOfRulesPhase1>(PoomanRules.Instance.Rules);

			main.ResetGame(path);
			Assert.IsInstanceOf<SetOfRulesPhase2>(PoomanRules.Instance.Rules);
			Assert.AreEqual(trump, PoomanRules.Instance.CurrentTrump.TrumpSuit);
			for (int i = 0; i < 3; i++) {
				Assert.AreEqual(hands[i], HandText(PlayerManager.Instance[i]));
			}
		}// TestSwitchPhaseThenSaveAndOpen


		[Test]
		public void TestComputerPlaysAgainAfterItsHandRanOut() {
			PoomanMain main = NewGame();
			Player ai = PlayerManager.Instance[1];
			// The hand is copied aside before it is emptied, and it is added back before the phase
			// switch.
			CardPile hand = new CardPile(ai.CurrentHand.Cards);
			ai.CurrentHand.Cards.Clear();
			ai.Controler.SelectCards();
			// With no cards, the computer player must not press play.
			Assert.IsFalse(ai.Controler.PressedPlay);

			// Phase 2 gives it cards again, and it plays them.
			ai.CurrentHand.Cards.Add(hand);
			main.SwitchPhase();
			ai.Controler.SelectCards();
			Assert.IsTrue(ai.Controler.PressedPlay);
		}// TestComputerPlaysAgainAfterItsHandRanOut


		[Test]
		public void TestPhase2StickWithAnUnknownSeat() {
			// A saved swarm naming a seat that no player holds gives a missing player; the stick
			// goes on without it.
			PlayerSwarm swarm = new PlayerSwarm();
			// A null entry stands in the swarm for the unknown seat; GetLastPlayer must return
			// false.
			swarm.AddPlayer(null);
			Assert.IsFalse(new Stick().GetLastPlayer(ref swarm));
		}// TestPhase2StickWithAnUnknownSeat


		[Test]
		public void TestSaveAndOpenStickOfTwoRounds() {
			PoomanMain main = NewGame();

			// A saved game where the human and the suit AI hold kings and the value AI only
			// low cards, so the first round ties and a second round starts.
			Deck deck = new Deck();
			CardPile human = TakeCards(deck, Card.Rank.King, Card.Rank.Two, Card.Rank.Three);
			CardPile suitAi = TakeCards(deck, Card.Rank.Four, Card.Rank.King, Card.Rank.Five);
			CardPile valueAi = TakeCards(deck, Card.Rank.Six, Card.Rank.Seven, Card.Rank.Nine);
			// The start file is built in the save format. It holds the phase, a deck of the 43
			// cards left stored as hidden, an empty stick, and the swarm from the human onward.
			// Each player then gets hand 1 as its current hand and an empty hand 2.
			List<string> lines = new List<string> { "phase 1" };
			deck.Save(lines, "deck", "hidden");
			new Stick().Save(lines);
			PlayerSwarm swarm = new PlayerSwarm();
			PlayerManager.Instance.GetNextSwarm(PlayerManager.Instance[0], swarm);
			swarm.Save(lines);
			string[] names = { "player_1", "ai_suit_player", "ai_value_player" };
			CardPile[] hands = { human, suitAi, valueAi };
			for (int i = 0; i < 3; i++) {
				lines.Add(names[i] + "_current_hand 1");
				hands[i].Save(lines, names[i] + "hand1", "normal");
				new CardPile().Save(lines, names[i] + "hand2", "normal");
			}
			string start = Path.GetTempFileName();
			new ListFileTool().SaveListToFile(start, lines, true);
			main.ResetGame(start);

			Player player = PlayerManager.Instance[0];
			// The human plays its first card. After three updates, the save must show all three
			// plays in the first round.
			player.CurrentHand.Cards[0].SelectCard(true);
			player.Controler.PressedPlay = true;
			int deltaTime = 20;
			for (int i = 0; i < 3; i++) {
				main.Update(ref deltaTime);
			}
			for (int i = 0; i < 3; i++) {
				// The hands are sorted so that their saved order is the same on every save.
				PlayerManager.Instance[i].CurrentHand.Cards.Sort();
			}

			string saved = Path.GetTempFileName();
			Config config = Save(main, saved);
			// The tie leaves the first round with three plays, starts an empty second round, and
			// keeps two players in the swarm.
			Assert.AreEqual(2, ReadInt(config, "rounds"));
			Assert.AreEqual(3, ReadInt(config, "round_0_plays"));
			Assert.AreEqual(0, ReadInt(config, "round_1_plays"));
			Assert.AreEqual(2, ReadInt(config, "players_in_swarm"));

			// Opening the save and saving again gives the same game back.
			main.ResetGame(saved);
			string again = Path.GetTempFileName();
			main.SaveGame(again);
			// The round trip must give back the saved file line for line.
			Assert.AreEqual(File.ReadAllLines(saved), File.ReadAllLines(again));
		}// TestSaveAndOpenStickOfTwoRounds
	}// TestGame
}// Labb4.Tests namespace
