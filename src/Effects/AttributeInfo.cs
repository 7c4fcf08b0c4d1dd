/*
 * Describes one editable effect attribute: its name, numeric range and kind, and for list-backed
 * attributes the option strings. Effects such as Bloom build these in InitAttribute.
 */
using System.Collections.Generic;
using UnityEngine.PostProcessing;

namespace Effects{
    public class AttributeInfo{
        private string _name;
        private float _maxValue;
        private float _minValue;
        private AttributeType _attributeType;
        private List<string> _list;

        public AttributeInfo(string name, float maxValue=0, float minValue=0, AttributeType attributeType=AttributeType.DIGIT, List<string> list=null){
            _name = name;
            // Given a list, the maximum becomes the last list index and any passed maxValue is
            // ignored, so a one-option list gives 0.
            _maxValue = list == null? maxValue : list.Count - 1;
            _minValue = minValue;
            _attributeType = attributeType;
            _list = list;
        }

        public List<string> GetList(){
            return _list;
        }

        public string GetName(){
            return _name;
        }

        public float GetMaxValue(){
            return _maxValue;
        }

        public float GetMinValue(){
            return _minValue;
        }

        public AttributeType GetAttributeType(){
            return _attributeType;
        }
    }
}
