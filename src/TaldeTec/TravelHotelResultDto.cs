/*
 * Hotel listing result: name, label list, picture, per-capita spend, address, business hours,
 * phone, service list, content pictures and display order.
 */
using UnityEngine;

namespace TaldeTec{
  public class TravelHotelResultDto {
    public int id { get; set; }
    public string hotel_name { get; set; }
    public string[] hotel_label { get; set; }
    public string hotel_picture { get; set; }
    public string per_capita_consume { get; set; }
    public string address { get; set; }
    public string business_time { get; set; }
    public string telephone { get; set; }
    public string[] hotel_service { get; set; }
    public string[] content_pictures { get; set; }
    public int order { get; set; }
  }
}
