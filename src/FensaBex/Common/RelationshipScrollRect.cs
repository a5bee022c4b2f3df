/*
 * Keeps a nested scroll area in step with an outer one. One child content, chosen by panel name
 * from a registry, is active at a time, and LateUpdate adjusts both contents after the frame's
 * scrolling. The outer content must reach ParentHeight before the child may move, the child never
 * goes below 0, and QuickDrag works only while the child sits at its top.
 */
using System.Collections.Generic;
using HedgehogTeam.EasyTouch;
using uFrame.Kernel;
using UniRx;
using UnityEngine;

namespace FensaBex.Common
{
    public class RelationshipScrollRect : MonoBehaviour
    {
        public bool IsLimitParentMOve;
        [SerializeField] private RectTransform _parentContent;
        private RectTransform _childContent;
        private readonly Dictionary<string,RectTransform> _panelContents = new Dictionary<string, RectTransform>();
        private QuickDrag _quickDrag;
        public float ParentHeight=1334;
        void Awake()
        {
            _quickDrag = GetComponent<QuickDrag>();
            uFrameKernel.Instance.OnEvent<ResetDragNestContentEvent>().Subscribe(p =>
            {
                if (_panelContents.ContainsKey(p.PanelName))
                {
                   _childContent= _panelContents[p.PanelName];
                }
            });
        }


        public void AddPanelContent(string panel, RectTransform rectTransform)
        {
            // Dictionary.Add throws when the name is already registered; SetPanelContent accepts a
            // repeated name but keeps the earlier RectTransform.
            _panelContents.Add(panel,rectTransform);
        }
        public void SetPanelContent(string panel, RectTransform rectTransform)
        {
            if (!_panelContents.ContainsKey(panel))
            {
                _panelContents.Add(panel,rectTransform);
               
            }
            _childContent = _panelContents[panel];
        }

        public void ResetPanelContent(string panel)
        {
            if (_panelContents.ContainsKey(panel))
            {
                _childContent = _panelContents[panel];
            }
        }
        
      
        private void LateUpdate()
        {
            if (_childContent==null||_parentContent==null)
            {
                return;
            }

            if (IsLimitParentMOve)
            {
                var anchoredPosition1 = _parentContent.anchoredPosition;
                anchoredPosition1.y=Mathf.Clamp(anchoredPosition1.y,0,ParentHeight);
                _parentContent.anchoredPosition = anchoredPosition1;
            }
            
            // With ParentHeight 1334, while the outer content sits at 800 the child is held at 0;
            // it moves freely only from 1334 on.
            if (_parentContent.anchoredPosition.y<ParentHeight)
            {
                _childContent.anchoredPosition = Vector2.zero;
            }
            
            var anchoredPosition = _childContent.anchoredPosition;
            // Using the value itself as the maximum means this clamp only lifts negative values to
            // 0.
            anchoredPosition.y =Mathf.Clamp(anchoredPosition.y,0,anchoredPosition.y);
            _childContent.anchoredPosition = anchoredPosition;
            _quickDrag.enabled= _childContent.anchoredPosition.y<1f;
        }
    }
}
