/*
 * Holds four values (integer Type, PlaceId and ExploreId, plus a bool IsPlay) and converts them to
 * and from JSON with uFrame.Json. Serialize writes all four keys every time. Deserialize parses
 * the text and updates each property only when its key is present, so a partial message changes
 * just the fields it names.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.IOC;
using System;
using TaldeTec;
using uFrame.Json;
namespace TaldeTec {
    public class VoiceBackGroundEventBase : IJSonSerializable {
        private int _Type;
        
        private bool _IsPlay;
        
        private int _PlaceId;
        
        private int _ExploreId;

        public int Type {
            get {
                return _Type;
            }
            set {
                _Type = value;
            }
        }
        
        public bool IsPlay {
            get {
                return _IsPlay;
            }
            set {
                _IsPlay = value;
            }
        }
        
        public int PlaceId {
            get {
                return _PlaceId;
            }
            set {
                _PlaceId = value;
            }
        }
        
        public int ExploreId {
            get {
                return _ExploreId;
            }
            set {
                _ExploreId = value;
            }
        }
        
        public virtual string Serialize() {
            JSONClass jSONClass = new JSONClass();
            // These key names match the ones Deserialize checks, so Serialize output fed back into
            // Deserialize sets all four properties.
            jSONClass.Add("Type", new JSONData(this.Type));
            jSONClass.Add("IsPlay", new JSONData(this.IsPlay));
            jSONClass.Add("PlaceId", new JSONData(this.PlaceId));
            jSONClass.Add("ExploreId", new JSONData(this.ExploreId));
            return jSONClass.ToString();
        }
        
        public virtual void Deserialize(string json) {
            // For example, text with only an IsPlay entry of true, applied to an object holding
            // Type 2 and PlaceId 5, sets IsPlay to true and leaves Type 2, PlaceId 5 and ExploreId
            // unchanged.
            JSONNode jSONNode = global::uFrame.Json.JSON.Parse(json);
            if ((jSONNode["Type"] != null)) {
                this.Type = jSONNode["Type"].AsInt;
            }
            if ((jSONNode["IsPlay"] != null)) {
                this.IsPlay = jSONNode["IsPlay"].AsBool;
            }
            if ((jSONNode["PlaceId"] != null)) {
                this.PlaceId = jSONNode["PlaceId"].AsInt;
            }
            if ((jSONNode["ExploreId"] != null)) {
                this.ExploreId = jSONNode["ExploreId"].AsInt;
            }
        }
    }
}
