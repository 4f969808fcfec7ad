/*
 * Makes sure at least one hole matches some spawner's current block in both shape and colour. If
 * none does, it changes every hole's sprite, raises OnChangeHole and checks again. It runs shortly
 * after start and again whenever holes are recoloured, a point is scored, the score raises
 * OnAction, or DifficultyTime raises OnCheckAgain.
 */
using UnityEngine;

public class DetectPossibilities : MonoBehaviour
{
    DifficultyColor color;
    DifficultyTime time;
    CompareShapes compare;
    ScoreCounter score;
    public event System.Action OnChangeHole;

    GameObject[] blockSpawners;
    GameObject[] holes;

    // Start is called before the first frame update
    void Start()
    {
        color = FindObjectOfType<DifficultyColor>();
        time = FindObjectOfType<DifficultyTime>();
        compare = FindObjectOfType<CompareShapes>();
        score = FindObjectOfType<ScoreCounter>();
        // Uses the arrays configured on DetectClick, so both components must be on this
        // GameObject.
        blockSpawners = GetComponent<DetectClick>().blockSpawners;
        holes = GetComponent<DetectClick>().holes;

        // Deferred instead of called directly, so the first check runs after this frame's Start
        // calls.
        Invoke("CheckPossibilities", 0.01f);

        color.OnHoleChange += CheckPossibilities;
        compare.OnNewPoint += CheckPossibilities;
        score.OnAction += CheckPossibilities;
        time.OnCheckAgain += CheckPossibilities;
    }

    // Update is called once per frame
    void Update()
    {
    }

    void CheckPossibilities()
    {
        foreach(GameObject hole in holes)
        {
            foreach (GameObject blockSpawner in blockSpawners)
            {
                if (hole.GetComponent<Hole>().shapeArt == blockSpawner.GetComponent<BlockSpawner>().block.GetComponent<Block>().shapeArt && hole.GetComponent<Hole>().shapeColor == blockSpawner.GetComponent<BlockSpawner>().block.GetComponent<Block>().shapeColor)
                {
                    // One matching pair anywhere is enough, and nothing is changed.
                    return;
                }
            }
        }
        foreach (GameObject hole in holes)
        {
            hole.GetComponent<Hole>().ChangeSprite();
        }
        OnChangeHole?.Invoke();
        // Checks again, repeating until the new sprites give at least one matching pair.
        CheckPossibilities();
    }
}
