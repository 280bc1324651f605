/*
 * Holds a single image path string, used in a vehicle's image list.
 */
namespace PelvoDor.Objects
{
    public class VehicleImage
    {
        public string Path { get; set; }
    }
}
