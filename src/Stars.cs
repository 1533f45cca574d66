/*
 * Shows a three-slice star for the current checkpoint's objectives through a lazily found single
 * instance. Start hides the slice for each unfinished objective, and SetStar later turns a slice
 * on or off to match an objective's Done flag. The top slice tracks Completed, the right slice
 * FastTime, and the bottom slice either NoDamage or BallSack.
 */
using UnityEngine;

public class Stars : MonoBehaviour
{
    public GameObject SliceRight;
    public GameObject SliceBottom;
    public GameObject SliceTop;
    public GameObject SpecialDeliveryText;

    private static Stars _instance;
    public Sprite[] Icons;

    /// <summary>
    /// Found with FindObjectOfType and cached. It stays null, and is searched for again on each
    /// access, while no Stars exists.
    /// </summary>
    public static Stars instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<Stars>();
            }
            return _instance;
        }
    }

    private void Start()
    {
        // Skipped in tutorials, in endless levels and before progression is loaded, which leaves
        // every slice visible.
        if (PlayerProgression.Initialized)
        {
            if (!GameInfo.Tutorial && !GameInfo.EndlessLevel)
            {
                foreach (Objective objective in GameInfo.CurrentCheckpointData.Objectives)
                {
                    if (objective is Completed)
                    {
                        if (!objective.Done)
                        {
                            SliceTop.GetComponent<SpriteRenderer>().enabled = false;
                        }
                    }

                    if (objective is FastTime)
                    {
                        if (!objective.Done)
                        {
                            SliceRight.GetComponent<SpriteRenderer>().enabled = false;
                        }
                    }

                    // The bottom slice is shared: its icon switches to whichever of NoDamage or
                    // BallSack the checkpoint has, and BallSack also shows the special delivery
                    // text.
                    if (objective is NoDamage)
                    {
                        if (!objective.Done)
                        {
                            SliceBottom.GetComponent<SpriteRenderer>().enabled = false;
                        }

                        SliceBottom.transform.FindChild("Icon").GetComponent<SpriteRenderer>().sprite = UIManagerGame.instance.NoDamageIcon;
                    }
                    else if (objective is BallSack)
                    {
                        if (!objective.Done)
                        {
                            SliceBottom.GetComponent<SpriteRenderer>().enabled = false;
                        }
                        SliceBottom.transform.FindChild("Icon").GetComponent<SpriteRenderer>().sprite = UIManagerGame.instance.BallSackIcon;
                        SpecialDeliveryText.transform.GetComponent<MeshRenderer>().enabled = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only the slice for the given objective's type changes; any other type leaves all slices as
    /// they are.
    /// </summary>
    public void SetStar(Objective objective)
    {
        if (objective is Completed)
        {
            SliceTop.GetComponent<SpriteRenderer>().enabled = objective.Done;
        }
        if (objective is FastTime)
        {
            SliceRight.GetComponent<SpriteRenderer>().enabled = objective.Done;
        }
        if (objective is NoDamage)
        {
            SliceBottom.GetComponent<SpriteRenderer>().enabled = objective.Done;
        }
        if (objective is BallSack)
        {
            SliceBottom.GetComponent<SpriteRenderer>().enabled = objective.Done;
        }
    }
}
