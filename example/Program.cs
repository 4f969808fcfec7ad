/*
 * Runs the game without a window, driven by standard input. The screen size and the scene builders
 * are set before the first load. After that, each input line drives Host, which advances frames,
 * so game time moves only on tap, slide and wait. Show only reads the active scene. Invariant
 * culture makes numbers read and print with a dot.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Builds the scenes, loads Start and plays typed commands: tap NAME, slide VALUE, wait SECONDS, show.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
// Two arguments are width then height. Scenes read Screen while they are built, so this has to run
// before the first load.
if (args.Length == 2)
{
    Host.Resize(int.Parse(args[0]), int.Parse(args[1]));
}
Scenes.Register();
// LoadScene only records the name. The Frame that follows builds Start and runs its first Start
// and Update pass, so the first command already sees a built scene.
SceneManager.LoadScene("Start");
Host.Frame();

string line;
while ((line = Console.ReadLine()) != null)
{
    // Splitting into at most two parts keeps the argument's spaces, so "tap Main Camera" looks up
    // that full name.
    string[] words = line.Trim().Split(' ', 2);
    float number = 0;
    // Without a parsable number the guards below fail, so "wait" or "slide x" falls through to the
    // default case.
    bool hasNumber = words.Length == 2 && float.TryParse(words[1], out number);
    switch (words[0])
    {
        case "tap" when words.Length == 2:
            if (!Host.Tap(words[1]))
            {
                Console.WriteLine("no object named " + words[1]);
            }
            break;
        case "slide" when hasNumber:
            if (!Host.Slide(number))
            {
                Console.WriteLine("no slider in this scene");
            }
            break;
        case "wait" when hasNumber:
            Host.Wait(number);
            break;
        case "show":
            Show();
            break;
        case "":
            break;
        default:
            Console.WriteLine("unknown command: " + line);
            break;
    }
}

// One line for each thing a person would see, with its name (after its parent's), screen position
// and size.
static void Show()
{
    Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
    foreach (Component part in UnityEngine.Object.FindObjectsOfType<Component>())
    {
        string what = part switch
        {
            Text text when text.enabled => "text \"" + text.text + "\"",
            Image image when image.enabled => "image " + image.sprite.name,
            SpriteRenderer renderer => "sprite " + renderer.sprite?.name,
            Slider slider when slider.GetComponentInChildren<Image>().enabled => "slider " + slider.value + (slider.interactable ? " movable" : " locked"),
            _ => null
        };
        if (what == null)
        {
            continue;
        }
        Transform place = part.transform;
        string name = place.parent == null ? part.name : place.parent.name + "/" + part.name;
        Vector3 at = place is RectTransform ? place.position : Camera.main.WorldToScreenPoint(place.position);
        string size = place is RectTransform rect ? $" size {rect.sizeDelta.x:0.#}x{rect.sizeDelta.y:0.#}" : "";
        Console.WriteLine($"  {name}: {what} at ({at.x:0.#}, {at.y:0.#}){size}");
    }
}
