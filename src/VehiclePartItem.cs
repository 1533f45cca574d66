using UnityEngine;

/// <summary>
/// Shows one VehiclePart in a slot. setItem loads the part's prefab from Resources by its path,
/// adds it as child "Item" at the "Icon Position" child, scales it, and labels it with the
/// translated level and part names. showItemIcon clones that "Item" under another transform, so
/// setItem must run first. checkState turns on the "chosen Icon" when the part equals GameInfo's
/// current part for that code; it never turns the icon off.
/// </summary>
public class VehiclePartItem : MonoBehaviour {

    public bool needCheckState;
    /// <summary>
    /// A uniform scale for the loaded prefab, applied to all three axes.
    /// </summary>
    public float scale;

    public VehiclePart Part{
        get;
        private set;
    }
    public void setItem(VehiclePart part)
    {
        Part = part;
        GameObject newObject = GameObject.Instantiate(Resources.Load(part.path)) as GameObject;
        // The fixed name is what showItemIcon looks up to find the loaded part.
        newObject.name = "Item";
        newObject.transform.parent = transform;
        newObject.transform.position = transform.FindChild("Icon Position").position;
        newObject.transform.localScale = scale * Vector3.one;
        // Only the prefab's first child is moved to this slot's layer.
        newObject.transform.GetChild(0).gameObject.layer = gameObject.layer;
        // The level and part translations are joined with no separator between them.
        string partName = Translatable.GetTranslation("Common."+part.partLevel);
        partName += Translatable.GetTranslation("Compose.partCode_"+part.partCode);
        transform.FindChild("text").GetComponent<Translatable>().SetText(partName);
        if (needCheckState)
        {
            checkState();
        }
    }

    public void showItemIcon(Transform target)
    {
        GameObject usingIem = GameObject.Instantiate(transform.FindChild("Item").gameObject) as GameObject;
        usingIem.transform.SetParent(target);
        usingIem.transform.localScale = transform.FindChild("Item").localScale;
        usingIem.transform.localPosition = Vector3.zero;
        // Layer 5 is Unity's built-in UI layer. The clone's root and its "Icon" child are both
        // moved onto it.
        usingIem.layer = 5;
        usingIem.transform.FindChild("Icon").gameObject.layer = 5;
    }
    public void checkState()
    {
        if (Part.Equal(GameInfo.getCurrentPart(Part.partCode)))
        {
            transform.FindChild("chosen Icon").gameObject.SetActive(true);
        }
    }
}
