/*
 * Turns a placeholder into a real object and registers the result with a DestructionTrigger.
 * Create either swaps this object for a clone of m_objectToCreate or registers the object itself,
 * and Activate registers it and sets the flag that GetActive returns.
 */
using UnityEngine;

public class ObjectCreator : MonoBehaviour
{
    public bool m_active;
    public GameObject m_objectToCreate;

    public bool GetActive()
    {
        return this.m_active;
    }

    public void Create(GameObject a_destructionTrigger)
    {
        if (this.m_objectToCreate != null)
        {
            // The clone takes this object's position but the prefab's rotation.
            GameObject go = Instantiate(this.m_objectToCreate, base.transform.position, this.m_objectToCreate.transform.rotation) as GameObject;
            if (a_destructionTrigger != null)
            {
                a_destructionTrigger.GetComponent<DestructionTrigger>().Register(go);
            }
            // The placeholder is removed once its clone has been registered in its place.
            Destroy(base.gameObject);
            Destroy(this);
        }
        else if (a_destructionTrigger != null)
        {
            a_destructionTrigger.GetComponent<DestructionTrigger>().Register(base.gameObject);
        }
    }

    public void Activate(GameObject a_destructionTrigger)
    {
        if (a_destructionTrigger != null)
        {
            a_destructionTrigger.GetComponent<DestructionTrigger>().Register(base.gameObject);
        }
        this.m_active = true;
    }
}
