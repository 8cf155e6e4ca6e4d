/*
 * Shows a fraction from 0 to 1 by scaling barTransform along x. Setting value clamps it first, so
 * 1.4 shows as full and -0.2 as empty.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour
{

    private float _value;
    public Transform barTransform;
    // Start is called before the first frame update
    void Start()
    {
        _value = 1;
    }


    public float value
    {
        get { return _value; }
        set
        {
            _value = value;
            _value = Mathf.Clamp01(_value);
            Debug.Log(_value);
            UpdateBar();
        }
    }
    private void UpdateBar()
    {
        barTransform.localScale = new Vector3(_value, 1.0f, 1.0f);
    }
}
