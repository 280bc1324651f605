/*
 * Carries one vehicle listing for a user. Make, model, year, body, condition, transmission,
 * mileage and fuel type are each an ID paired with a display string. It also holds price, seven
 * fixed image paths, extras, comments and four website flags. Further specs are stored as strings,
 * and two lists hold images and sites.
 */
using PelvoDor.Objects;
using System.Collections.Generic;

namespace PelvoDor.Objects
{
    public class Vehicle
    {
        public int UserId { get; set; }
        public string UserEmail { get; set; }
        public string VehicleName { get; set; }
        /// <summary>
        /// Each ID and text pair is set independently, and nothing here checks that the text
        /// matches the ID.
        /// </summary>
        public int MakeId { get; set; }
        public string Make { get; set; }
        public int ModelId { get; set; }
        public string Model { get; set; }
        public int YearId { get; set; }
        public string Year { get; set; }
        public int BodyId { get; set; }
        public string Body { get; set; }
        public int ConditionId { get; set; }
        public string Condition { get; set; }
        public int TransmissionId { get; set; }
        public string Transmission { get; set; }
        public int MileageId { get; set; }
        public string Mileage { get; set; }
        public int FuelTypeId { get; set; }
        public string FuelType { get; set; }
        /// <summary>
        /// Price is decimal, which keeps exact currency amounts. KMReading and the other specs are
        /// free text.
        /// </summary>
        public decimal Price { get; set; }
        public string ImagePath1 { get; set; }
        public string ImagePath2 { get; set; }
        public string ImagePath3 { get; set; }
        public string ImagePath4 { get; set; }
        public string ImagePath5 { get; set; }
        public string ImagePath6 { get; set; }
        public string ImagePath7 { get; set; }
        public string Extras { get; set; }
        public string Comments { get; set; }
        public bool Website1 { get; set; }
        public bool Website2 { get; set; }
        public bool Website3 { get; set; }
        public bool Website4 { get; set; }

        public string ServerImagePath { get; set; }
        public string Description { get; set; }
        public string Seats { get; set; }
        public string Doors { get; set; }
        public string Colour { get; set; }
        public string DriveType { get; set; }
        public string KMReading { get; set; }
        public string EngineCapacity { get; set; }
        public string FuelCapacity { get; set; }
        public string EnginePower { get; set; }

        /// <summary>
        /// No constructor creates these lists, so they stay null until assigned.
        /// </summary>
        public List<VehicleImage> Images { get; set; }
        public List<Site> Sites { get; set; }

    }
}
