/*
 * Spins each model about its y axis every physics step.
 */
using UnityEngine;

public class fumomodelroll : MonoBehaviour
{
    public GameObject[] cirnofumos;
    // Start is called before the first frame update
    void Start()
    {

    }

    private void FixedUpdate()
    {
        int i = 0;
        foreach (GameObject g in cirnofumos)
        {
            i++;
            // Each step turns a model by 5·sin(i) degrees, with i counted from 1 and taken in
            // radians, so the first model turns about 4.2° and the fourth about -3.8°.
            g.transform.eulerAngles = new Vector3(g.transform.eulerAngles.x, g.transform.eulerAngles.y + 5 * Mathf.Sin(i), g.transform.eulerAngles.z);   
        }
    }
}
