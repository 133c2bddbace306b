/*
 * Draws one level marker from a bound ModelLevelSimpleMessage. It shows the level id as text, a
 * light or dark body material depending on whether the level is open, and stars lit up to the
 * earned count. It also shows a guide particle only on the level that ModelLevelCompleteManager
 * reports as the next challenge. bindMessage stores the message and redraws at once. Flush can be
 * called again after the message changes, but it needs a bound message first.
 */
using UnityEngine;

class LevelSymbolItem:MonoBehaviour
{
    ModelLevelSimpleMessage message;

    public SpriteRenderer[] stars;
    public TextMesh num;
    public SkinnedMeshRenderer body;

    public Sprite lightSprite;
    public Sprite darkSprite;

    public Material lightBody;
    public Material darkBody;

    public GameObject guidParticle;

    public void bindMessage(ModelLevelSimpleMessage msg)
    {
        message = msg;
        Flush();
    }

    public void Flush()
    {
        num.text = "" + message.id;
        
        // Renderer.materials returns a copy of the array, so only the body.material assignments
        // take effect.
        for (int matCounter = 0; matCounter < body.materials.Length; matCounter++)
        {
            if (message.isOpen)
            {
                body.materials[matCounter] = lightBody; 
                body.material = lightBody;
            }
            else
            {
                body.materials[matCounter] = darkBody;
                body.material = darkBody;
            }
        }

        // With zero stars, every star object is hidden. Otherwise all stars are shown; with
        // starNumber 2 and three stars, the first two get lightSprite and the third gets
        // darkSprite.
        if (message.starNumber > 0)
        {   
            for (int counter = 0; counter < stars.Length; counter++)
            {
                stars[counter].gameObject.SetActive(true);
                if (counter < message.starNumber)
                {
                    stars[counter].sprite = lightSprite;
                }
                else
                {
                    stars[counter].sprite = darkSprite;
                }
            }
           
        }
        else
        {
            for (int counter = 0; counter < stars.Length; counter++)
            {
                stars[counter].gameObject.SetActive(false);
            }
        }

        // The particle is switched off on every other marker, so redrawing all markers moves the
        // guide to the current next level.
        if (message.id == ModelLevelCompleteManager.instance.NextChallengeLevel())
        {
            guidParticle.SetActive(true);
        }
        else
        {
            guidParticle.SetActive(false);
        }
    }
}
