/*
 * Records which place the AR scene is opened for, then loads that scene. ToArScene stores the
 * place's grade, id and name in properties before asking ResourceService to load the scene named
 * by the interaction string. Code in the loaded scene can then read them through Instance.
 */
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    public class LoadToARSceneService : SystemService
    {
        private string interaction;

        /// <summary>
        /// 实例化对象
        /// </summary>
        public static LoadToARSceneService Instance { get; private set; }
        public int PlaceGrade { get; private set; }
        public int PlaceId { get; private set; }
        public string PlaceName { get; private set; }

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }

        public void ToArScene(string interaction, int placeGrade, int placeId, string placeName)
        {
            this.interaction = interaction;
            PlaceGrade = placeGrade;
            PlaceId = placeId;
            PlaceName = placeName;
            ResourceService.Instance.LoadScene(this.interaction, null);
        }
    }
}
