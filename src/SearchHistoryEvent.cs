/*
 * Event type with no fields; only its type is used.
 */
using TaldeTec;

public class SearchHistoryEvent
{

}
