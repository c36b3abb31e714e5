/*
 * NUnit tests that run a stick between two AI players through shared singletons and check who
 * wins. Each test initialises sound and wires a fresh PoomanMain into Table and PoomanRules. It
 * then empties PlayerManager and builds two players, one with a suit strategy and one with a value
 * strategy. The players get known hands, and PlayerManager builds a swarm starting at player1.
 * Order matters: MainPoo must be set before any game state change so PoomanRules is subscribed and
 * picks its rule set.
 */
using System;
using NUnit.Framework;
using Labb4.Pooman.Game;
using Labb4.Pooman.Players;
using Labb4.Pooman.Cards;
using Labb4.Rules;
using Labb4.Media.Sfx;
using patterns;

namespace Labb4.Tests {
	// --------------------------------------------------------------------------
	//                                                      TestStickRoundAi
	// --------------------------------------------------------------------------

	[TestFixture]
	public class TestStickRoundAi {

		// -- tests --
		[Test]
		public void TestPhase1() {
			// setup
			FMODManager.Instance.Initialize();
			PoomanMain main = new PoomanMain();

			Table.Instance.Subscribe(main);
			// The MainPoo setter also subscribes PoomanRules to main, so later state changes on
			// main reach the rules.
			PoomanRules.Instance.MainPoo = main;

			// The manager is a singleton that outlives each test; the swarm check below expects
			// exactly this test's two players.
			while (PlayerManager.Instance.Count > 0) {
				PlayerManager.Instance.RemoveAt(0);
			}

			
			main.ResetGame();

			// the "player"
			AiStrategy strategy1 = new AiStrategySuit();
			strategy1.Subscribe(main);

			PoomanAiControl control1 = new PoomanAiControl(strategy1);
			Player player1 = new Player(control1, Table.Instance.LeftArea);
			

			AiStrategy strategy2 = new AiStrategyValue();
			strategy2.Subscribe(main);
			PoomanAiControl control2 = new PoomanAiControl(strategy2);
			Player player2 = new Player(control2, Table.Instance.RightArea);

			// Each player holds a single card, and the assertions expect player1, with the club
			// ace, to win.
			player1.CurrentHand.Cards.Add(new Card(Card.Suit.Club,
				Card.Rank.Ace));
			player2.CurrentHand.Cards.Add(new Card(Card.Suit.Heart,
				Card.Rank.Jack));


			// get it on
			PlayerSwarm swarm = new PlayerSwarm();
			swarm.Clear();

			PlayerManager.Instance.GetNextSwarm(player1, swarm);
			Assert.AreEqual(2, swarm.Count);

			Stick stick = new Stick();
			// Each GetWinner call advances play one step and returns true once the swarm is
			// settled; one step is expected not to be enough.
			bool swarmFinished = stick.GetWinner(ref swarm);
			Assert.IsFalse(swarmFinished);

			swarmFinished = stick.GetWinner(ref swarm);
			Assert.IsTrue(swarmFinished);

			Player winner = stick.Winner;
			Assert.AreSame(winner, player1);
		}// TestPhase1


		[Test]
		public void TestPhase2() {
			// setup
			FMODManager.Instance.Initialize();
			PoomanMain main = new PoomanMain();
			Table.Instance.Subscribe(main);

			// Subscribing before SetSubjectsState lets UpdateObserver see the phase 2 state; any
			// state other than GameStatePhase1 selects SetOfRulesPhase2.
			PoomanRules.Instance.MainPoo = main;
			main.ResetGame();

			while (PlayerManager.Instance.Count > 0) {
				PlayerManager.Instance.RemoveAt(0);
			}

			// Hearts are trump, and SetOfRulesPhase2 reads CurrentTrump when filtering; neither
			// hand holds a heart.
			Trump trump = new Trump();
			trump.SetTrump(Card.Suit.Heart);
			PoomanRules.Instance.CurrentTrump = trump;

			// the "player"
			AiStrategy strategy1 = new AiStrategySuit();
			strategy1.Subscribe(main);

			PoomanAiControl control1 = new PoomanAiControl(strategy1);
			Player player1 = new Player(control1, Table.Instance.LeftArea);
			

			AiStrategy strategy2 = new AiStrategyValue();
			strategy2.Subscribe(main);
			PoomanAiControl control2 = new PoomanAiControl(strategy2);
			Player player2 = new Player(control2, Table.Instance.RightArea);

			GameState state = new GameStatePhase2(main);
			main.SetSubjectsState(state);
	
			// player1 holds the diamond ace and the club 7, 9, jack and king; player2 holds only
			// the diamond 5.
			player1.CurrentHand.Cards.Add(new Card(Card.Suit.Diamond,
				Card.Rank.Ace));
			player1.CurrentHand.Cards.Add(new Card(Card.Suit.Club,
				Card.Rank.Seven));
			player1.CurrentHand.Cards.Add(new Card(Card.Suit.Club,
				Card.Rank.Nine));
			player1.CurrentHand.Cards.Add(new Card(Card.Suit.Club,
				Card.Rank.Jack));

			// Kept in a local so the end of the test can check that it is the one card player1
			// still holds.
			Card card = new Card(Card.Suit.Club, Card.Rank.King);
			player1.CurrentHand.Cards.Add(card);
				
			player2.CurrentHand.Cards.Add(new Card(Card.Suit.Diamond,
				Card.Rank.Five));


			// get it on
			PlayerSwarm swarm = new PlayerSwarm();
			swarm.Clear();

			PlayerManager.Instance.GetNextSwarm(player1, swarm);

			Stick stick = new Stick();
			// Each GetLastPlayer call advances one step and returns true once the stick is over;
			// CurrentRound is read back from PoomanRules after each step.
			bool playerFinished = stick.GetLastPlayer(ref swarm);
	
			// 7
			Assert.AreEqual(1, PoomanRules.Instance.CurrentRound.Plays);
			// After the first step one card is in play, and its value is 7, the club seven.
			Assert.AreEqual(7, PoomanRules.Instance.CurrentRound.GetHighestCardInPlay(trump).ValueOfCard);
			Assert.IsFalse(playerFinished);
			playerFinished = stick.GetLastPlayer(ref swarm);
			// The following step is expected to leave the current round with no plays.
			Assert.AreEqual(0, PoomanRules.Instance.CurrentRound.Plays);

			Assert.IsFalse(playerFinished);
			playerFinished = stick.GetLastPlayer(ref swarm);

			// 9
			Assert.AreEqual(1, PoomanRules.Instance.CurrentRound.Plays);
			Assert.AreEqual(9, PoomanRules.Instance.CurrentRound.GetHighestCardInPlay(trump).ValueOfCard);
			
			Assert.IsFalse(playerFinished);
			playerFinished = stick.GetLastPlayer(ref swarm);
			Assert.AreEqual(0, PoomanRules.Instance.CurrentRound.Plays);

			Assert.IsFalse(playerFinished);
			playerFinished = stick.GetLastPlayer(ref swarm);


			// jack
			Assert.AreEqual(1, PoomanRules.Instance.CurrentRound.Plays);
			// The jack's ValueOfCard is 11, so the club jack is now the highest card in play.
			Assert.AreEqual(11, PoomanRules.Instance.CurrentRound.GetHighestCardInPlay(trump).ValueOfCard);

			Assert.IsFalse(playerFinished);
			playerFinished = stick.GetLastPlayer(ref swarm);
			Assert.AreEqual(0, PoomanRules.Instance.CurrentRound.Plays);
			Assert.IsFalse(playerFinished);
			playerFinished = stick.GetLastPlayer(ref swarm);

			// Diamond-5
			Assert.AreEqual(1, PoomanRules.Instance.CurrentRound.Plays);
			// Only player2's diamond five has value 5, so this step shows player2's card in play.
			Assert.AreEqual(5, PoomanRules.Instance.CurrentRound.GetHighestCardInPlay(trump).ValueOfCard);

			Assert.IsFalse(playerFinished);
			playerFinished = stick.GetLastPlayer(ref swarm);
			// The stick is expected to finish on this step, with player1 as winner.
			Assert.IsTrue(playerFinished);
			Player winner = stick.Winner;
			Assert.AreSame(winner, player1);
			// At the end player1 keeps only the club king, and player2 holds three cards.
			Assert.AreEqual(1, player1.CurrentHand.Cards.Count);
			Assert.AreSame(card, player1.CurrentHand.Cards[0]);
			Assert.AreEqual(3, player2.CurrentHand.Cards.Count);
		}// TestPhase2
	}// TestStickRoundAi
}// Labb4.Tests namespace
