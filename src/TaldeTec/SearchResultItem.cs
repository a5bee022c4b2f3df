/*
 * Shows one city's group of search results, filling a pooled ItemList with one SearchPackageItem
 * per package in the result.
 */
using FensaBex.UFrameComponent;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

namespace TaldeTec
{
    public class SearchResultItem : uFrameComponent
    {
        [SerializeField]
        Text           cityName;
        [SerializeField]
        ItemList       packageList;
        
        
        SearchPackageResultDto searchPackageResultDto;

        readonly float fixedHeigth = 50f;
        readonly float itemHalfHeight = 85f;
        
        public void SetResultItem(SearchPackageResultDto resultDto)
        {
            cityName.text = resultDto.city_name;
            // The list is reset before each refill; each row's SearchPackageItem then receives its
            // package entry through the callback.
            packageList.Reset();
            for (int i = 0; i < resultDto.list.Count; i++)
            {
                packageList.Refresh(i, resultDto.list[i],(itemDto,obj)=>{obj.GetComponent<SearchPackageItem>().SetData(itemDto);});
            }
        }
    }
}
