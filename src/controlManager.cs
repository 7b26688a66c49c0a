/*
 * Freezes and unfreezes play around each overlay screen: opening the objective, pause, game-over
 * or level-clear screen sets Time.timeScale to 0 and AudioListener.volume to 0.2, and closing it
 * or leaving the scene sets both back to 1. Shoot and aim forward to the player object by message.
 */
using UnityEngine;

public class controlManager : MonoBehaviour {

    public GameObject player;

    public GameObject pauseMenu;
    public GameObject objectiveScreen;
    public GameObject gameoverScreen;
    public GameObject gamewinScreen;
    public AudioClip gameWinSound;
    public AudioClip gameLoseSound;

    public tk2dSprite gameOverText;

	// Use this for initialization
	void Start () {
        // Replaces any Inspector value with the object tagged Player1; if none exists, shoot and
        // aim will fail.
        player = GameObject.FindGameObjectWithTag("Player1");
        // Calling by name with no delay opens the objective screen at once, so each level starts
        // frozen until closeObjective runs.
        Invoke("openObjective", 0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void LVL2DeerEscapedGameOver()
    {
        Time.timeScale = 0f;
        AudioListener.volume = 0.2f;
        gameoverScreen.SetActive(true);

        

    }

    void gameWin()
    {
        // Win and lose share one text sprite, switched by sprite name before the screen is shown.
        gameOverText.SetSprite("level clear");
        Time.timeScale = 0f;
        AudioListener.volume = 0.2f;
        gamewinScreen.SetActive(true);
        AudioSource.PlayClipAtPoint(gameWinSound, transform.position);
    }

    void gameLose()
    {
        gameOverText.SetSprite("level failed");
        Time.timeScale = 0f;
        AudioListener.volume = 0.2f;
        gameoverScreen.SetActive(true);
        AudioSource.PlayClipAtPoint(gameLoseSound, transform.position);
    }

    void shoot()
    {
        // With default options, SendMessage logs an error if no component on the player has
        // triggerShoot.
        player.SendMessage("triggerShoot");
    }

    void aim()
    {
        player.SendMessage("triggerAim");
    }

    void pauseGame()
    {
        pauseMenu.SetActive(true);
        Time.timeScale = 0f;
        AudioListener.volume = 0.2f;
    }

    void resumePause()
    {
        pauseMenu.SetActive(false);
        Time.timeScale = 1f;
        AudioListener.volume = 1f;
    }

    void restartGame()
    {
        // Time scale and listener volume are global and outlive the scene, so they are reset
        // before loading or the next scene would start frozen and quiet.
        Time.timeScale = 1f;
        AudioListener.volume = 1f;
        Application.LoadLevel(Application.loadedLevel);
    }

    void quitGame()
    {
        Time.timeScale = 1f;
        AudioListener.volume = 1f;
        Application.LoadLevel("startMenu");
    }

    void weaponChange()
    {
        Time.timeScale = 1f;
        AudioListener.volume = 1f;
        Application.LoadLevel("gunMenu");
    }

    void mainMenu()
    {
        Time.timeScale = 1f;
        AudioListener.volume = 1f;
        Application.LoadLevel("levelSelection");
    }

    void closeObjective()
    {
        Time.timeScale = 1f;
        AudioListener.volume = 1f;
        objectiveScreen.SetActive(false);
    }

    void openObjective()
    {
        Time.timeScale = 0f;
        AudioListener.volume = 0.2f;
        objectiveScreen.SetActive(true);
    }
}
