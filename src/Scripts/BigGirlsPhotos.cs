/*
 * Only holds an Animator and an Image reference; it has no methods.
 */
using UnityEngine;
using UnityEngine.UI;


public class BigGirlsPhotos : MonoBehaviour
{

    public Animator bigGirlAnimator;

    public Image bigGirlImage;

}
