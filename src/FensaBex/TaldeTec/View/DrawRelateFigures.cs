/*
 * Places one cloned label per relation entry in rows, reusing clones from earlier calls and
 * leaving unused ones hidden. InitList hides every clone and resets the layout cursor to the first
 * row. Refresh then either reuses the clone at that index or instantiates ItemTemplate under the
 * template's parent, and DrawItem positions it. Placement keeps the previous item's centre and
 * width, so each label starts where the last one ended and moves down a row once the row would
 * reach 500 wide.
 */
using TaldeTec;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FensaBex.TaldeTec.View
{
    public class DrawRelateFigures : MonoBehaviour
    {
        public GameObject ItemTemplate;

        public float Horizontal = 15;
        public float Vertical = 10;

        private readonly List<GameObject> mItemList = new List<GameObject>();

        private Vector3 prevPos = new Vector3(0, -40, 0);
        private float prevLenght = 0;

        public void InitList(List<FigureRelationDto> figureRelationDtos)
        {
            Reset();
            prevPos = new Vector3(0, -40, 0);
            prevLenght = 0;
            if (figureRelationDtos == null)
                return;

            for (var i = 0; i < figureRelationDtos.Count; i++)
            {
                Refresh(i, figureRelationDtos[i], DrawItem, true);
            }            
        }

        private void DrawItem(FigureRelationDto figureRelationDto, GameObject obj, int index)
        {
            RelateItem ri = obj.GetComponent<RelateItem>();
            RectTransform _rt1 = obj.GetComponent<RectTransform>();
            
            int textLenght = ri.ShowRelateText(figureRelationDto);
            // Example with Horizontal 15: a first label 100 wide is centred at x 57.5 and takes
            // 115. A second label 80 wide tests 57.5 + 57.5 + 80 + 15 = 210, which is under 500,
            // so it is centred at 105 + 57.5 = 162.5, right after the first.
            if (prevPos.x + prevLenght / 2 + textLenght + Horizontal >= 500f)
            {
                prevPos = new Vector3(0, prevPos.y - Vertical, 0);
                prevLenght = 0;
            }
            _rt1.anchoredPosition = new Vector3((prevLenght + textLenght + Horizontal) / 2 + prevPos.x, prevPos.y);
            prevPos = _rt1.anchoredPosition;
            prevLenght = textLenght + Horizontal;
        }

        private void Reset()
        {
            foreach (var obj in mItemList)
            {
                obj.SetActive(false);
            }
        }

        private void Refresh<T>(int index, T data, Action<T,GameObject,int> draw, bool isActive = true)
        {
            if (mItemList == null)
                return;

            if (index < mItemList.Count)
            {
                mItemList[index].SetActive(isActive);
                draw(data, mItemList[index],index);
            }
            else
            {
                var cell = Instantiate(ItemTemplate);
                cell.SetActive(isActive);
                cell.transform.SetParent(ItemTemplate.transform.parent, false);
                mItemList.Add(cell);
                draw(data, cell,index);
            }
        }
    }
}
