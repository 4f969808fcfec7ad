/*
 * Turns left mouse clicks into a two-step choice. A raycast first picks a block spawner and then a
 * hole, and once both are held the pair goes to CompareShapes.BlockInHole and both selections are
 * cleared. Clicks are ignored while paused, and the pause flag flips on each PauseGame.OnPause
 * event. Spawners and holes are recognised by tag and scene name, and each name is mapped to a
 * fixed slot in the arrays filled in the inspector.
 */
using UnityEngine;

public class DetectClick : MonoBehaviour
{
    /// <summary>
    /// Needs at least 25 entries, in the order the switch below uses: the spawner named
    /// BlockSpawner followed by row R and column C goes to index 5*R + C, so "BlockSpawner13" maps
    /// to 1*5+3 = 8.
    /// </summary>
    public GameObject[] blockSpawners;
    /// <summary>
    /// The chosen spawner stays set between clicks until a pair is submitted, so clicking a second
    /// spawner replaces the first choice.
    /// </summary>
    GameObject block;
    /// <summary>
    /// Indexed 0 to 3 as RecHole, TriHole, CircHole and DiamHole, matching the hole switch.
    /// </summary>
    public GameObject[] holes;
    GameObject hole;
    /// <summary>
    /// Must sit on the same GameObject, because Start fetches it with GetComponent and not with a
    /// scene search.
    /// </summary>
    CompareShapes compareShapes;
    PauseGame pauseGame;
    /// <summary>
    /// The flag is flipped, not set, so it only matches the real state while pause and resume
    /// events alternate.
    /// </summary>
    bool pause;

    // Start is called before the first frame update
    void Start()
    {
        compareShapes = GetComponent<CompareShapes>();
        pauseGame = FindObjectOfType<PauseGame>();
        pause = false;
        pauseGame.OnPause += HandlePause;
    }

    // Update is called once per frame
    void Update()
    {
        // Only the frame the button goes down counts, so holding the button selects once.
        if(Input.GetMouseButtonDown(0) && !pause)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            // A click that hits nothing leaves any current selection untouched.
            if (Physics.Raycast(ray, out hit))
            {
                // The tag decides whether this is a spawner or a hole, and the object's name picks
                // the array slot.
                if (hit.transform.CompareTag("BlockSpawner"))
                {
                    switch (hit.transform.name)
                    {
                        case "BlockSpawner00":
                            block = blockSpawners[0];
                            break;
                        case "BlockSpawner01":
                            block = blockSpawners[1];
                            break;
                        case "BlockSpawner02":
                            block = blockSpawners[2];
                            break;
                        case "BlockSpawner03":
                            block = blockSpawners[3];
                            break;
                        case "BlockSpawner04":
                            block = blockSpawners[4];
                            break;
                        case "BlockSpawner10":
                            block = blockSpawners[5];
                            break;
                        case "BlockSpawner11":
                            block = blockSpawners[6];
                            break;
                        case "BlockSpawner12":
                            block = blockSpawners[7];
                            break;
                        case "BlockSpawner13":
                            block = blockSpawners[8];
                            break;
                        case "BlockSpawner14":
                            block = blockSpawners[9];
                            break;
                        case "BlockSpawner20":
                            block = blockSpawners[10];
                            break;
                        case "BlockSpawner21":
                            block = blockSpawners[11];
                            break;
                        case "BlockSpawner22":
                            block = blockSpawners[12];
                            break;
                        case "BlockSpawner23":
                            block = blockSpawners[13];
                            break;
                        case "BlockSpawner24":
                            block = blockSpawners[14];
                            break;
                        case "BlockSpawner30":
                            block = blockSpawners[15];
                            break;
                        case "BlockSpawner31":
                            block = blockSpawners[16];
                            break;
                        case "BlockSpawner32":
                            block = blockSpawners[17];
                            break;
                        case "BlockSpawner33":
                            block = blockSpawners[18];
                            break;
                        case "BlockSpawner34":
                            block = blockSpawners[19];
                            break;
                        case "BlockSpawner40":
                            block = blockSpawners[20];
                            break;
                        case "BlockSpawner41":
                            block = blockSpawners[21];
                            break;
                        case "BlockSpawner42":
                            block = blockSpawners[22];
                            break;
                        case "BlockSpawner43":
                            block = blockSpawners[23];
                            break;
                        case "BlockSpawner44":
                            block = blockSpawners[24];
                            break;
                        // An unrecognised spawner name logs an error and keeps whatever spawner
                        // was chosen before.
                        default:
                            Debug.LogError("Unknown Spawner found.");
                            break;
                    }


                }
                else if (hit.transform.CompareTag("Hole"))
                {
                    switch (hit.transform.name)
                    {
                        case "RecHole":
                            hole = holes[0];
                            break;
                        case "TriHole":
                            hole = holes[1];
                            break;
                        case "CircHole":
                            hole = holes[2];
                            break;
                        case "DiamHole":
                            hole = holes[3];
                            break;
                        // An unrecognised hole name logs an error and leaves the hole selection as
                        // it was.
                        default:
                            Debug.LogError("Unknown Hole found.");
                            break;
                    }
                    // A hole clicked before any spawner is discarded, so a valid move is always
                    // spawner first and then hole.
                    if (block == null)
                    {
                        hole = null;
                    }
                }
            }
            // Checked after every click, but only a hole click with a spawner already chosen
            // reaches the comparison.
            if(hole != null && block != null)
            {
                CompareGameobjects();
            }
        }
    }

    /// <summary>
    /// Clears both selections after the pair is submitted, so each pairing is judged once and the
    /// next move starts fresh.
    /// </summary>
    void CompareGameobjects()
    {
        compareShapes.BlockInHole(hole, block);

        hole = null;
        block = null;
    }

    private void HandlePause()
    {
        pause = !pause;
    }
}
