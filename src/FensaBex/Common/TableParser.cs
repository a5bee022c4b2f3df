/*
 * Loads JSON tables into model arrays. Parse asks ResourceService for the text at
 * ModelConfigData/{tableName}, reads it as an array of row dictionaries, creates one T per row,
 * fills it through initModel, and passes the array to callback. GetTableHeaders reads a .json file
 * from disk and returns the column names of its first row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Debugger = UnityEngine.Debugger;

using FensaBex.Common;

using Newtonsoft.Json;

namespace FensaBex.Common
{
    public class TableParser
    {
        //读取表中配置头
        private static readonly List<string> TableHeaders = new List<string>();

        public static IEnumerator Parse<T>(string tableName,
            Action<T, Dictionary<string, object>> initModel,
            Action<T[]> callback)
        {
            T[] list = null;
            // The callback runs whenever LoadTxt invokes this lambda, which may be after the
            // coroutine below has finished.
            global::TaldeTec.ResourceService.Instance.LoadTxt($"ModelConfigData/{tableName}", txt =>
            {
                var texts=JsonConvert.DeserializeObject<Dictionary<string,object>[]>(txt);
                list = new T[texts.Length];
                for (var i = 0; i < texts.Length; i++)
                {
                    // T needs a public parameterless constructor. Example: [{"Id":1},{"Id":2}]
                    // yields two models, filled in row order.
                    var model = Activator.CreateInstance<T>();
                    initModel(model, texts[i]);
                    list[i] = model;
                }
                callback?.Invoke(list);
            });
            // Yields once, so the coroutine ends a frame later; it does not wait for loading.
            yield return 0;
        }

        //获取数据表 表头 名称
        public static List<string> GetTableHeaders(string path)
        {
            var datas= new List<string>();
            path = path + ".json";
            UnityEngine.Debug.Log(path);
            if (File.Exists(path))
            {
                UnityEngine.Debug.Log(path);
                string json = File.ReadAllText(path);
                UnityEngine.Debug.Log(json);
                
                var dict = JsonConvert.DeserializeObject<Dictionary<string,string>[]>(json);
                // Expects at least one row; the names come from the first row only, in JSON order.
                foreach (var pair in dict[0])
                {
                    datas.Add(pair.Key);
                }
            }

            return datas;
        }
        private static bool IsInt(double a)
        {
           // (int) truncates, so 3.5 gives 0.5 and returns false, while 3.00000000001 returns
           // true.
           if(a-(int)a<1e-10)
                return true;
           return false;
        }
    }
}
