/*
 * Figure set-meal result with id, scenic id, name, intro and a figure_packages list; SetmealIdDto
 * wraps a single integer result.
 */
using System; using UnityEngine;
using System.Collections.Generic;

namespace TaldeTec {
    public class FigureSetmealResultDto {  
        public int id { get; set;}   
        public int scenic_id { get; set;}   
        public string name { get;set;}
        public string intro { get; set; }
        public List<FigurePackage> figure_packages;
    }

    public class SetmealIdDto {
        public int result { get; set; }
    }
}
