/*
 * Reads the best score saved for this scene and compares it with scoreDisplayer.score. It saves
 * the higher of the two and shows both, rounded, on the two text meshes. A left click casts a ray
 * from the main camera, and the name of the collider it hits picks the action: reload this scene,
 * load "MainMenu", or load "highScores". Space also reloads. Before a reload or the leaderboard,
 * the rounded score and best are written under the shared "score" and "bestScore" keys.
 */
using UnityEngine;

public class gameEndMenu : MonoBehaviour {
    public TextMesh bestScoreTxtMesh;
    public TextMesh currentScoreTxtMesh;
    private float bestScore;
    public RaycastHit hit;
    // Use this for initialization
    void Start () {
    bestScore = PlayerPrefs.GetFloat(Application.loadedLevelName + "bestScore");
    // The key is the scene name plus "bestScore". GetFloat gives 0 when the key is absent, so any
    // positive first score is saved. Example: stored 120, score 150.4 gives best 150.4, shown as
    // 150.
    if (bestScore < scoreDisplayer.score)
    {
        PlayerPrefs.SetFloat(Application.loadedLevelName + "bestScore", scoreDisplayer.score);
        bestScore = PlayerPrefs.GetFloat(Application.loadedLevelName + "bestScore");
    }
    bestScoreTxtMesh.text = "best    :  " + Mathf.RoundToInt(bestScore);
    currentScoreTxtMesh.text = "Height :  " + Mathf.RoundToInt(scoreDisplayer.score);
    }
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (KeyCode.Mouse0)) {
			control(Input.mousePosition);
		}
        if (Input.GetKeyDown(KeyCode.Space))
        {
            PlayerPrefs.SetFloat("score", Mathf.RoundToInt(scoreDisplayer.score));
            PlayerPrefs.SetFloat("bestScore", Mathf.RoundToInt(bestScore));

            Application.LoadLevel(Application.loadedLevelName);
        }
    }
    void control(Vector3 coordinates)
    {

        Ray ray = Camera.main.ScreenPointToRay(coordinates);
        if (Physics.Raycast(ray, out hit, 500.0f))
        {
            string hitName = hit.collider.name;
            // Names are matched by substring. "leader" is tested apart from the play/Menu chain,
            // so one name can trigger two loads.
            if (hitName.Contains("play"))
            {
                PlayerPrefs.SetFloat("score", Mathf.RoundToInt(scoreDisplayer.score));
                PlayerPrefs.SetFloat("bestScore", Mathf.RoundToInt(bestScore));

                Application.LoadLevel(Application.loadedLevelName);
            }
            else if (hitName.Contains("Menu"))
            {
                Application.LoadLevel("MainMenu");
            }
			if (hitName.Contains("leader"))
			{
                PlayerPrefs.SetFloat("score", Mathf.RoundToInt(scoreDisplayer.score));
                PlayerPrefs.SetFloat("bestScore", Mathf.RoundToInt(bestScore));
                Application.LoadLevel("highScores");
			}
			
        }
    }
}
