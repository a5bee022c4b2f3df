/*
 * Names the table and fills TemplateModel rows by parsing the Id cell's text with int.Parse.
 */
using System.Collections.Generic;


using FensaBex.Common;

using Debug = UnityEngine.Debugger;

namespace FensaBex.Common
{
    public class TemplateModelMgr : TableManager<TemplateModel, TemplateModelMgr>
    {
        public override string TableName()
        {
            return "ExcleName";
        }

        public override void InitModel(TemplateModel model, Dictionary<string, object> cellMap)
        {

            // The indexer throws if there is no Id column; the null check only skips a cell that
            // is present but null.
            if (cellMap["Id"] != null)
                model.Id = int.Parse(cellMap["Id"].ToString());
        }


    }
}
