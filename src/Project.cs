/*
 * A project holds 3 to 7 tasks. The first Action only announces the count; each later call is one
 * task. The call that brings the count to zero grants 15 hope and clears
 * StatusController.myProject. With 3 tasks: announce, then 2 left, 1 left, finished.
 */
using UnityEngine;

/// <summary>
/// Give project, the number of task is radom and should obey something
/// </summary>
public class Project : BaseEvent
{

    private int procedure;
    private bool start;

    public Project()
    {
        procedure = Random.Range(3, 8);
        start = true;
    }

    public bool isFinish()
    {
        if (procedure == 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public int getProdecure()
    {
        return procedure;
    }

    public override void Action()
    {

        if (start) 
        {
            dialogBox.GetComponent<DialogBox>().Run("You have received this project! \n In order to complete the project, you need to do " + procedure + " tasks!");
        }
        else 
        {
            procedure--;
            Debug.Log("do one task");
            if (procedure > 0)
            {
                dialogBox.GetComponent<DialogBox>().Run("There are " + procedure + " more tasks you need to do!");
            }
            else 
            {
                dialogBox.GetComponent<DialogBox>().Run("Great! You have finished the project!");
                HopeController.ChangeHope(15);
                StatusController.myProject = null;
                Debug.Log("Finish project");
            }
        }
        // This is cleared after the first call, so only that call skips the decrement.
        start = false;
    }
}
