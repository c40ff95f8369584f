/*
 * Label tags a GameObject with a LabelName and a shown flag, and Tutorial, found lazily in the
 * scene as one shared instance, shows and hides those labels by name from its list. Lookups take
 * the first label with the name and throw if none matches.
 */
using UnityEngine;
using System.Collections.Generic;

public class Label : MonoBehaviour 
{
	[SerializeField]
	private LabelName labelName;
	public LabelName LabelName {
		get { return labelName; }
		set { labelName = value; }
	}

    /// <summary>
    /// An auto-property, which Unity does not serialize, so it starts false each play.
    /// </summary>
    public bool isShown { get; set; }

	/// <summary>
	/// Unity also calls a MonoBehaviour method named Reset in the editor when the component is
	/// added or reset.
	/// </summary>
	public void Reset()
    {
        isShown = false;
    }
}

public class Tutorial : MonoBehaviour {


	private static Tutorial m_instance = null;
	public static Tutorial Instance {
		get {
			if (m_instance == null) {
				m_instance = FindObjectOfType<Tutorial> ();
			}
			return m_instance;
		}
	}

	public List<Label> labelList = new List<Label>();


	public void ShowLabel(LabelName lName)
    {
		Label label = labelList.Find (l => l.LabelName == lName);

        // Leaves isShown unset, so this label can show again after hiding unless ShowLabelOnce has
        // marked it.
        if (!label.isShown)
        {
            label.gameObject.SetActive(true);
        }
    }

     public void ShowLabelOnce(LabelName lName)
     {
           Label label = labelList.Find(l => l.LabelName == lName);
           if (!label.isShown)
            {
                label.gameObject.SetActive(true);
                label.isShown = true;
            }
     }
     
	public void HideLabel(LabelName lName)
    {
		labelList.Find (l => l.LabelName == lName).gameObject.SetActive (false);
	}

    public void HideAll()
    {
        foreach (Label label in labelList)
        {
            label.gameObject.SetActive(false);
        }
    }

	public void HideExcept(LabelName lName)
	{
		foreach (Label label in labelList)
        {
            if (label.LabelName == lName)
            {
                continue;
            }

            label.gameObject.SetActive(false);
        }
	}

	/// <summary>
	/// Clears every shown flag so labels shown once can appear again.
	/// </summary>
	public void ResetTutorial()
    {
        foreach (Label label in labelList)
        {
            label.Reset();
            label.gameObject.SetActive(false);
        }
    }
}
