/*
 * Picks a random colour and shape for a block when it is created, shows the matching sprite and
 * exposes the choice through shapeColor and shapeArt. Sprites are indexed as colour plus 14 times
 * shape, so the array is read as groups of 14 colour sprites, one group per shape. The colour step
 * must run before the shape step, because the shape step builds on the index the colour step
 * leaves.
 */
using UnityEngine;

public class Block : MonoBehaviour
{
    public Sprite[] sprite;
    public ShapeArt shapeArt;
    public ShapeColor shapeColor;
    /// <summary>
    /// Index into sprite: ChangeColor assigns the colour part, then ChangeArt adds the shape group
    /// offset.
    /// </summary>
    private int spriteNum;
    // Awake is called as the block is instantiated, so its creator reads its shape and colour at once
    void Awake()
    {
        ChangeSprite();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void ChangeSprite()
    {
        SpriteRenderer spriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();

        // Integer Random.Range excludes its upper bound, so a 56-sprite array gives colour 0 to 13
        // and shape 0 to 3. ChangeColor assigns spriteNum and ChangeArt adds to it, so swapping
        // these two calls would lose the shape offset. Example: colour 2 and shape 1 give a blue
        // triangle drawn from sprite 2 + 14 = 16.
        ChangeColor(Random.Range(0, sprite.Length / 4));
        ChangeArt(Random.Range(0, sprite.Length / 14));

        spriteRenderer.sprite = sprite[spriteNum];
    }

    private void ChangeColor(int spriteNum)
    {
        // An out-of-range colour only logs an error, which leaves spriteNum at its earlier value.
        if(spriteNum >= 0 && spriteNum < 14)
        {
            ChangeShapeColor(spriteNum);
            this.spriteNum = spriteNum;
        }
        else
        {
            Debug.LogError("Unknown Color found.");
        }
    }

    private void ChangeArt(int spriteNum)
    {
        if (spriteNum >= 0 && spriteNum <= 3)
        {
            ChangeShapeArt(spriteNum);
            // Skips one full group of 14 colour sprites per shape step.
            this.spriteNum += spriteNum * 14;
        }
        else
        {
            Debug.LogError("Unknown Art found.");
        }
    }

    /// <summary>
    /// The case order must match the colour order inside each group of 14 sprites, or the enum and
    /// the drawn sprite disagree.
    /// </summary>
    private void ChangeShapeColor(int colorNum)
    {
        switch(colorNum)
        {
            case 0:
                this.shapeColor = ShapeColor.red;
                break;
            case 1:
                this.shapeColor = ShapeColor.yellow;
                break;
            case 2:
                this.shapeColor = ShapeColor.blue;
                break;
            case 3:
                this.shapeColor = ShapeColor.green;
                break;
            case 4:
                this.shapeColor = ShapeColor.orange;
                break;
            case 5:
                this.shapeColor = ShapeColor.purple;
                break;
            case 6:
                this.shapeColor = ShapeColor.pink;
                break;
            case 7:
                this.shapeColor = ShapeColor.cyan;
                break;
            case 8:
                this.shapeColor = ShapeColor.lime;
                break;
            case 9:
                this.shapeColor = ShapeColor.grey;
                break;
            case 10:
                this.shapeColor = ShapeColor.white;
                break;
            case 11:
                this.shapeColor = ShapeColor.turquise;
                break;
            case 12:
                this.shapeColor = ShapeColor.brown;
                break;
            case 13:
                this.shapeColor = ShapeColor.silver;
                break;
            default:
                Debug.LogError("Unknown Color found.");
                break;
        }
    }

    /// <summary>
    /// The case order must match the order of the 14-sprite groups in the array.
    /// </summary>
    private void ChangeShapeArt(int artNum)
    {
        switch (artNum)
        {
            case 0:
                this.shapeArt = ShapeArt.rectangle;
                break;
            case 1:
                this.shapeArt = ShapeArt.triangle;
                break;
            case 2:
                this.shapeArt = ShapeArt.circle;
                break;
            case 3:
                this.shapeArt = ShapeArt.diamond;
                break;
            default:
                Debug.LogError("Unknown Art found.");
                break;
        }
    }
}
