/*
 * Runs a bot match between a T side and a CT side, with the player on one of them, and plays
 * rounds until one side reaches three points. GameFirstStart resets the score, turns on the bots
 * and warps them to their spawn points. Update then watches bot deaths, the player's health and
 * the round clock, and awards a point when a round ends. Each scored round clears gameStart and
 * calls StartNextRound, which runs NextRoundStart two seconds later. NextRoundStart either
 * respawns everyone for another round or, once a side has three points, updates the saved
 * experience, ends the game and calls EndGameClean.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using DG.Tweening;
using NaughtyAttributes;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the score, the bot references and the result panels, all set in the scene.
/// </summary>
public class CounterManager : MonoBehaviour
{
   /// <summary>
   /// The five T-side bots. When the player is on the T side, tBot5 is turned off and the player
   /// takes its place, so four bots plus the player make up the team.
   /// </summary>
   public CounterAi tBot1;
   public CounterAi tBot2;
   public CounterAi tBot3;
   public CounterAi tBot4;
   public CounterAi tBot5;
   /// <summary>
   /// The five CT-side bots. ctBot5 is turned off when the player is CT, in the same way as tBot5.
   /// </summary>
   public CounterAi ctBot1;
   public CounterAi ctBot2;
   public CounterAi ctBot3;
   public CounterAi ctBot4;
   public CounterAi ctBot5;
   public CsPlayerMovement csPlayer;

   /// <summary>
   /// Not read anywhere in this class.
   /// </summary>
   public string[] botNames;
   
   /// <summary>
   /// Spawn points, one per bot slot. Index 4 is used only when that side fields all five bots, so
   /// each array needs at least four entries, and five when bots fill the whole side.
   /// </summary>
   public Transform[] tSpawn;
   public Transform[] ctSpawn;

   /// <summary>
   /// Every bot, from both sides. Only the bots active in the hierarchy get SetBot at the start of
   /// a round, so the slot-5 bot that was turned off is skipped.
   /// </summary>
   public CounterAi[] allBots;

   /// <summary>
   /// Rounds won by each side. The match ends as soon as either score reaches 3.
   /// </summary>
   public int tPoint;
   public int ctPoint;

   /// <summary>
   /// True while a round is being played. Update checks win conditions only while it is true.
   /// Scoring clears it so that the same round is not counted again on the following frames.
   /// </summary>
   public bool gameStart;

   public GameObject winPanel;
   public GameObject terorWin;
   public GameObject swatWin;
   public CountarStrika counterStrika;
   public WallHack wallHack;

   /// <summary>
   /// Both flags are reset to false at game start and in EndGameClean.
   /// </summary>
   public bool killComfirimed;
   public bool deadComfirimed;

   public ManuelCameraRenderer manualCameraRenderir;
   
   /// <summary>
   /// Starts a new match from 0-0. Exposed as an inspector button through the Button attribute.
   /// </summary>
   [Button("Start Game")]
   public void GameFirstStart()
   {
       ctPoint = 0;
       tPoint = 0;
       // When the player is CT, only four CT bots are used and ctBot5 is hidden. Otherwise all
       // five spawn. The T side below follows the same rule.
       if (csPlayer.isCt)
       {
           ctBot1.gameObject.SetActive(true);
           ctBot2.gameObject.SetActive(true);
           ctBot3.gameObject.SetActive(true);
           ctBot4.gameObject.SetActive(true);
           ctBot1.myAgent.Warp(ctSpawn[0].position);
           ctBot2.myAgent.Warp(ctSpawn[1].position);
           ctBot3.myAgent.Warp(ctSpawn[2].position);
           ctBot4.myAgent.Warp(ctSpawn[3].position);
           ctBot5.gameObject.SetActive(false);

       }
       else
       {
           ctBot1.gameObject.SetActive(true);
           ctBot2.gameObject.SetActive(true);
           ctBot3.gameObject.SetActive(true);
           ctBot4.gameObject.SetActive(true);
           ctBot5.gameObject.SetActive(true);
           ctBot1.myAgent.Warp(ctSpawn[0].position);
           ctBot2.myAgent.Warp(ctSpawn[1].position);
           ctBot3.myAgent.Warp(ctSpawn[2].position);
           ctBot4.myAgent.Warp(ctSpawn[3].position);
           ctBot5.myAgent.Warp(ctSpawn[4].position);
       }

       if (csPlayer.isT)
       {
           tBot1.gameObject.SetActive(true);
           tBot2.gameObject.SetActive(true);
           tBot3.gameObject.SetActive(true);
           tBot4.gameObject.SetActive(true);
           tBot1.myAgent.Warp(tSpawn[0].position);
           tBot2.myAgent.Warp(tSpawn[1].position);
           tBot3.myAgent.Warp(tSpawn[2].position);
           tBot4.myAgent.Warp(tSpawn[3].position);
           tBot5.gameObject.SetActive(false);

       }
       else
       {
           tBot1.gameObject.SetActive(true);
           tBot2.gameObject.SetActive(true);
           tBot3.gameObject.SetActive(true);
           tBot4.gameObject.SetActive(true);
           tBot5.gameObject.SetActive(true);
           tBot1.myAgent.Warp(tSpawn[0].position);
           tBot2.myAgent.Warp(tSpawn[1].position);
           tBot3.myAgent.Warp(tSpawn[2].position);
           tBot4.myAgent.Warp(tSpawn[3].position);
           tBot5.myAgent.Warp(tSpawn[4].position);
       }

       // SetBot runs only after the Warp calls, so each bot starts from its spawn position.
       foreach (var bot in allBots)
       {
           if (bot.gameObject.activeInHierarchy)
           {
               bot.SetBot();
           }
       }
      
       winPanel.SetActive(false);
       terorWin.SetActive(false);
       swatWin.SetActive(false);
       gameStart = true;
       killComfirimed = false;
       deadComfirimed = false;
      
       // Refreshes the case value on the player's active monitor before it is read on the next
       // line.
       PlayerController.Instance.playerRay._currentActiveMonitor._table._case.GetComponent<Case>().SetCaseValue();
       // The renderer frame rate is the case value times 13. For example, a caseValue of 4 gives
       // 52.
       manualCameraRenderir.fps = PlayerController.Instance.playerRay._currentActiveMonitor._table._case.GetComponent<Case>()
           .caseValue * 13;
   }

   /// <summary>
   /// Delays the round restart by two seconds so the win panel and the sound stay up. Invoke finds
   /// the method by its string name, so renaming NextRoundStart breaks this call without a compile
   /// error.
   /// </summary>
   public void StartNextRound()
   {
       Invoke("NextRoundStart",2f);
   }
   

    private void NextRoundStart()
    {
        // The match continues while both scores are below 3. At 3 it moves to the game-end branch.
        if (tPoint < 3 && ctPoint < 3)
        {
            // ctBot5 is not touched here when the player is CT. It stays off from GameFirstStart.
            if (csPlayer.isCt)
            {
                ctBot1.gameObject.SetActive(true);
                ctBot2.gameObject.SetActive(true);
                ctBot3.gameObject.SetActive(true);
                ctBot4.gameObject.SetActive(true);
                ctBot1.myAgent.Warp(ctSpawn[0].position);
                ctBot2.myAgent.Warp(ctSpawn[1].position);
                ctBot3.myAgent.Warp(ctSpawn[2].position);
                ctBot4.myAgent.Warp(ctSpawn[3].position);

            }
            else
            {
                ctBot1.gameObject.SetActive(true);
                ctBot2.gameObject.SetActive(true);
                ctBot3.gameObject.SetActive(true);
                ctBot4.gameObject.SetActive(true);
                ctBot5.gameObject.SetActive(true);
                ctBot1.myAgent.Warp(ctSpawn[0].position);
                ctBot2.myAgent.Warp(ctSpawn[1].position);
                ctBot3.myAgent.Warp(ctSpawn[2].position);
                ctBot4.myAgent.Warp(ctSpawn[3].position);
                ctBot5.myAgent.Warp(ctSpawn[4].position);

            }

            if (csPlayer.isT)
            {
                tBot1.gameObject.SetActive(true);
                tBot2.gameObject.SetActive(true);
                tBot3.gameObject.SetActive(true);
                tBot4.gameObject.SetActive(true);
                tBot1.myAgent.Warp(tSpawn[0].position);
                tBot2.myAgent.Warp(tSpawn[1].position);
                tBot3.myAgent.Warp(tSpawn[2].position);
                tBot4.myAgent.Warp(tSpawn[3].position);

            }
            else
            {
                tBot1.gameObject.SetActive(true);
                tBot2.gameObject.SetActive(true);
                tBot3.gameObject.SetActive(true);
                tBot4.gameObject.SetActive(true);
                tBot5.gameObject.SetActive(true);
                tBot1.myAgent.Warp(tSpawn[0].position);
                tBot2.myAgent.Warp(tSpawn[1].position);
                tBot3.myAgent.Warp(tSpawn[2].position);
                tBot4.myAgent.Warp(tSpawn[3].position);
                tBot5.myAgent.Warp(tSpawn[4].position);
            }

            foreach (var bot in allBots)
            {
                if (bot.gameObject.activeInHierarchy)
                {
                    bot.SetBot();
                }
            }
            
            winPanel.SetActive(false);
            terorWin.SetActive(false);
            swatWin.SetActive(false);
            // Resets the round clock to 2 minutes and 60 seconds. Update ends the round when both
            // values reach 0 or below.
            csPlayer.roundMinute = 2;
            csPlayer.roundSecond = 60;

            // The player earns 500 money at the start of the next round only if they survived the
            // last one.
            if (csPlayer.health >= 1)
            {
                csPlayer.money += 500;

            }
            
            csPlayer.NewRoundStarted();
            gameStart = true;

            // With walHackOn set, each new round has roughly a 50% chance of calling Banned.
            if (wallHack.walHackOn)
            {
                if (UnityEngine.Random.value > 0.5f)
                {
                    csPlayer.countarStrike.Banned();
                }
            }
        }
        else
        {
            // Only the player's side decides victory or defeat here. If neither isCt nor isT is
            // set, no end-of-game call happens.
            if (csPlayer.isCt)
            {
                if (ctPoint == 3)
                {
                    // Int Random.Range excludes its maximum, so a win adds 10 to 29 experience to
                    // the saved "csexperinece" value.
                    var experience = UnityEngine.Random.Range(10, 30);
                    PlayerPrefs.SetFloat("csexperinece", PlayerPrefs.GetFloat("csexperinece") + experience);
                    counterStrika.EndGame(true, experience);
                    EndGameClean();
                }
                else
                {
                    // A loss takes away 5 to 19 experience, and the stored total never drops below
                    // 0. For example, 8 minus 15 gives -7, which is saved as 0.
                    var experience = UnityEngine.Random.Range(5, 20);
                    PlayerPrefs.SetFloat("csexperinece", PlayerPrefs.GetFloat("csexperinece") - experience);
                    if (PlayerPrefs.GetFloat("csexperinece") < 0f)
                    {
                        PlayerPrefs.SetFloat("csexperinece", 0f);
                    }

                    counterStrika.EndGame(false, experience);
                    EndGameClean();
                }
            }
            
            if (csPlayer.isT)
            {
                if (tPoint == 3)
                {
                    var experience = UnityEngine.Random.Range(10, 30);
                    PlayerPrefs.SetFloat("csexperinece", PlayerPrefs.GetFloat("csexperinece") + experience);
                    counterStrika.EndGame(true, experience);
                    EndGameClean();
                }
                else
                {
                    var experience = UnityEngine.Random.Range(5, 20);
                    PlayerPrefs.SetFloat("csexperinece", PlayerPrefs.GetFloat("csexperinece") - experience);
                    if (PlayerPrefs.GetFloat("csexperinece") < 0f)
                    {
                        PlayerPrefs.SetFloat("csexperinece", 0f);
                    }

                    counterStrika.EndGame(false, experience);
                    EndGameClean();
                }
            }
        }

    }

    /// <summary>
    /// Puts the player and the score back to match-start state after EndGame: it hides the panels,
    /// zeroes both scores, sets health to 100 and armor to 0, resets the clock and equips the
    /// pistol.
    /// </summary>
    public void EndGameClean()
    {
      winPanel.SetActive(false);
           terorWin.SetActive(false);
           swatWin.SetActive(false);
         
           csPlayer.deadPanel.SetActive(false);
           tPoint = 0;
           ctPoint = 0;
          csPlayer.health = 100;
           csPlayer.armor = 0;
          csPlayer.roundMinute = 2;
           // The clock is set to 59 seconds here, while NextRoundStart sets 60.
           csPlayer.roundSecond = 59;
         
          csPlayer.csCamera.OpenWeapon(csPlayer.pistol);
           killComfirimed = false;
           deadComfirimed = false;

    }

    /// <summary>
    /// Decides each round, once per frame while gameStart is true. The player's team wins when
    /// every enemy is dead. It loses when the player and that team's four bots are all dead, or
    /// when the clock runs out.
    /// </summary>
    private void Update()
    {
        if (gameStart)
        {
            if (csPlayer.isCt)
            {
                // All five enemy T bots must be dead, because all five spawn when the player is
                // CT.
                if (tBot1.aiDie && tBot2.aiDie && tBot3.aiDie && tBot4.aiDie && tBot5.aiDie)
                {
                    winPanel.SetActive(true);
                    terorWin.SetActive(false);
                    swatWin.SetActive(true);
                    ctPoint++;
                    gameStart = false;
                    StartNextRound();
                    csPlayer.source.PlayOneShot(csPlayer.victoryFps, 1f);
                }

                // The CT side has lost only when the player is dead and ctBot1 to ctBot4 are all
                // dead. ctBot5 is not checked because it is off.
                if (csPlayer.health <= 0 && ctBot1.aiDie && ctBot2.aiDie && ctBot3.aiDie && ctBot4.aiDie)
                {
                    winPanel.SetActive(true);
                    terorWin.SetActive(true);
                    swatWin.SetActive(false);
                    tPoint++;
                    gameStart = false;
                    StartNextRound();
                    csPlayer.source.PlayOneShot(csPlayer.defeatFps, 1f);
                    
                }
            }
            else if(csPlayer.isT)
            {
                if (csPlayer.health <= 0 && tBot1.aiDie && tBot2.aiDie && tBot3.aiDie && tBot4.aiDie)
                {
                    winPanel.SetActive(true);
                    terorWin.SetActive(false);
                    swatWin.SetActive(true);
                    ctPoint++;
                    gameStart = false;
                    StartNextRound();
                    csPlayer.source.PlayOneShot(csPlayer.defeatFps, 1f);
                }

                if (ctBot1.aiDie && ctBot2.aiDie && ctBot3.aiDie && ctBot4.aiDie && ctBot5.aiDie)
                {
                    winPanel.SetActive(true);
                    terorWin.SetActive(true);
                    swatWin.SetActive(false);
                    tPoint++;
                    gameStart = false;
                    StartNextRound();  
                    csPlayer.source.PlayOneShot(csPlayer.victoryFps, 1f);

                }
            }

            // The gameStart check keeps a round already decided on this frame from also being
            // scored by the timeout. When time runs out, the side that is not the player's always
            // gets the point and the defeat sound plays.
            if (gameStart && csPlayer.roundMinute <= 0 && csPlayer.roundSecond <= 0)
            {
                if (csPlayer.isCt)
                {
                    winPanel.SetActive(true);
                    terorWin.SetActive(true);
                    swatWin.SetActive(false);
                    tPoint++;
                    gameStart = false;
                    StartNextRound();
                    csPlayer.source.PlayOneShot(csPlayer.defeatFps, 1f);
                }
                else
                {
                    winPanel.SetActive(true);
                    terorWin.SetActive(false);
                    swatWin.SetActive(true);
                    ctPoint++;
                    gameStart = false;
                    StartNextRound(); 
                    csPlayer.source.PlayOneShot(csPlayer.defeatFps, 1f);

                }
            }
        }
    }
}
