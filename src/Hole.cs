using UnityEngine;

public enum ShapeArt
{
    rectangle,
    triangle,
    circle,
    diamond
}

public enum ShapeColor
{
    red,
    yellow,
    blue,
    green,
    orange,
    purple,
    pink,
    cyan,
    lime,
    grey,
    white,
    turquise,
    brown,
    silver

}

/// <summary>
/// Only shapeColor is chosen at random here; shapeArt keeps whatever value is set on the component.
/// </summary>
public class Hole : MonoBehaviour
{

    //A list of sprites for the hole the player needs to fill. There's a sprite for every possible ShapeColor
    public Sprite[] sprite;

    //Variables of the hole the player needs to fill
    public ShapeArt shapeArt;
    public ShapeColor shapeColor;

    //the value by which the ChangeColor method indentifies the sprite it should use for the holeSprite. This is determined by the Random.Range in the ChangeSprite method.
    private int spriteNum;

    //The SpriteRenderer of the hole
    private SpriteRenderer render;
    // Start is called before the first frame update
    void Start()
    {
        // This must run before ChangeSprite, which writes to render.
        render = GetComponent<SpriteRenderer>();
        ChangeSprite();
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ChangeSprite()
    {
        // Random.Range with int arguments excludes the max, so the index runs from 0 to
        // sprite.Length - 1; with 14 sprites, a roll of 13 gives silver.
        ChangeColor(Random.Range(0, sprite.Length));
        render.sprite = sprite[spriteNum];
    }

    /// <summary>
    /// Sets the spriteNum, which determines which sprite the hole has.
    /// </summary>
    /// <param name="spriteNum">The number of the sprite in the sprite list that should be used for the hole.</param>
    private void ChangeColor(int spriteNum)
    {
        // 14 is the number of ShapeColor values, so indices past the enum are rejected and
        // spriteNum keeps its previous value.
        if (spriteNum >= 0 && spriteNum < 14)
        {
            ChangeShapeColor(spriteNum);
            this.spriteNum = spriteNum;
        }
        else
        {
            Debug.LogError("Unknown Color found.");
        }
    }
    private void ChangeShapeColor(int colorNum)
    {
        // Each case number equals the enum's declaration order, so the sprite array must list its
        // images in that same color order for the image and shapeColor to agree.
        switch (colorNum)
        {
            case 0:
                shapeColor = ShapeColor.red;
                break;
            case 1:
                shapeColor = ShapeColor.yellow;
                break;
            case 2:
                shapeColor = ShapeColor.blue;
                break;
            case 3:
                shapeColor = ShapeColor.green;
                break;
            case 4:
                shapeColor = ShapeColor.orange;
                break;
            case 5:
                shapeColor = ShapeColor.purple;
                break;
            case 6:
                shapeColor = ShapeColor.pink;
                break;
            case 7:
                shapeColor = ShapeColor.cyan;
                break;
            case 8:
                shapeColor = ShapeColor.lime;
                break;
            case 9:
                shapeColor = ShapeColor.grey;
                break;
            case 10:
                shapeColor = ShapeColor.white;
                break;
            case 11:
                shapeColor = ShapeColor.turquise;
                break;
            case 12:
                shapeColor = ShapeColor.brown;
                break;
            case 13:
                shapeColor = ShapeColor.silver;
                break;
            default:
                Debug.LogError("Unknown Color found.");
                break;
        }
    }
}
