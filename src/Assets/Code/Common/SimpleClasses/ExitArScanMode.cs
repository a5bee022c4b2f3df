/*
 * Empty class with no fields, holding no data beyond its type.
 */
namespace Assets.Code.Common.SimpleClasses {
	public class ExitArScanMode {
		public ExitArScanMode () {
			
		}
	}
}
