/*
 * PageUp and PageDown step a highlight through up to 20 buttons in sets. Each button reached is
 * clicked and colored yellow, and the previous one goes back to white. Keyboard selection is then
 * handed back to the UI object that held it, so typing focus is not lost.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class hockeyPageUpDown : MonoBehaviour
{
    public Button[] sets;
    GameObject  previousSelected;
    Button previousButton;
    /// <summary>
    /// Index of the current button, clamped to 0..19, so sets needs at least 20 entries.
    /// </summary>
    public int j ;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.PageUp))
        {
            // At 0, PageUp stays at 0 and clicks sets[0] again.
            j--;
            if(j<0)
            {
                j = 0;
            }
            if(previousButton!=null)
            {
                previousButton.image.color = Color.white;
            }
           
            if ( EventSystem.current.currentSelectedGameObject!=null)
            {
                previousSelected=EventSystem.current.currentSelectedGameObject;
            }
            EventSystem.current.SetSelectedGameObject(sets[j].gameObject);
            sets[j].onClick.Invoke();
            sets[j].image.color=Color.yellow;

            // previousSelected is only refreshed when something is selected, so an older selection
            // can be restored here.
            if (previousSelected != null)
            {
                EventSystem.current.SetSelectedGameObject(previousSelected);
            }
            
            previousButton = sets[j];
        }
        if(Input.GetKeyDown(KeyCode.PageDown))
        {
            j++;
            if(j>19)
            {
                j = 19;
            }
            if (previousButton != null)
            {
                previousButton.image.color = Color.white;
            }
            
            if (EventSystem.current.currentSelectedGameObject != null)
            {
                previousSelected = EventSystem.current.currentSelectedGameObject;
            }
            EventSystem.current.SetSelectedGameObject(sets[j].gameObject);
            sets[j].onClick.Invoke();
            sets[j].image.color = Color.yellow;

            if(previousSelected!=null)
                EventSystem.current.SetSelectedGameObject(previousSelected);
            previousButton = sets[j];
        }
    }
}
