/*
 * Panel that shows the selected task's rush cost each time it is enabled, passes Rush on to
 * TaskManager and hides itself on Cancel.
 */
using UnityEngine;
using UnityEngine.UI;

public class RushTask : MonoBehaviour
{
    public Text rushCost_txt;

    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnEnable()
    {
        rushCost_txt.text = TaskManager._taskManager.SelectedTask.RushCost.ToString();
    }

    public void Rush()
    {
        TaskManager._taskManager.RushTask();
    }

    public void Cancel()
    {
        gameObject.SetActive(false);
    }
}
