/*
 * Steps through list, moving the next element into the current one's local position and pushing
 * the current one 20 units left.
 */
using UnityEngine;

public class show_next : MonoBehaviour {

    public int index;

    public GameObject[] list;

    public bool is_next() {
        if (index + 1 < list.Length) return true;
        else return false;
    }

    /// <summary>
    /// Only call this while is_next returns true; at the last index, list[index + 1] is out of
    /// range.
    /// </summary>
    public void next() {
        list[index + 1].transform.localPosition = list[index].transform.localPosition;
        list[index].transform.localPosition += ALL.newVector3(-20, 0, 0);
        index++;
    }

}
