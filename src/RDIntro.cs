/*
 * Shows a route's introduction in the Intro child, which Start looks up; ResetData clears it and
 * InitData sets it, so both depend on Start having run.
 */
using FensaBex.Common;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;

public class RDIntro : LayoutBaseItem
{
    private Text _intro;
    protected override void Start()
    {
        _intro = transform.Find("Intro").GetComponent<Text>();

    }
    public void ResetData()
    {
        _intro.text = "";

    }
    // Update is called once per frame
    void Update()
    {

    }

    public void InitData(RouteService routeservice, RouteDto routeDto)
    {
        _intro.text = routeDto.Introduction;
    }



}
