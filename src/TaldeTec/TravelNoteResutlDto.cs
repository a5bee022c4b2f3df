/*
 * Travel note summary in which the day count, start time and per-capita spend are all strings, not
 * numbers or dates.
 */
namespace TaldeTec {
  public class TravelNoteResutlDto {
    public int id { get; set; }
    public string note_name { get; set; }
    public string note_picture { get; set; }
    public string json_path { get; set; }
    public string days_num { get; set; }
    public string start_time { get; set; }
    public string per_capita_consume { get; set; }
    public string partner { get; set; }
  }
}
