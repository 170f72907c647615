/*
 * Models a wearable armour item that splits into one subsection per body position it covers, each
 * subsection keeping its own armour points and reading name, maximum points, qualities, layer and
 * metal flag from the parent. GetArmours builds a fixed catalogue of such items. Custom
 * serialization writes the parent's scalar fields, then its qualities property by property, then
 * the subsection array. On reading, subsections come back with no parent link, so the
 * OnDeserialized hook must reattach each one before its delegating properties are used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace RPGHelper.Armour
{
    [Serializable()]
    public class Armour : IArmour, ISerializable
    {
        protected ArmourLayer layer;

        public Armour(int ap, ArmourQualitys qualitys, ArmourPostion positons, ArmourLayer layer, string name)
        {
            MaxAPs = ap;
            Qualitys = qualitys;
            Pieaces = new List<IArmourSubsection>();
            // Each defined ArmourPostion value whose bits are all present in positons gets a
            // subsection. For upper (LeftArm|RightArm|Body) that gives three subsections, each
            // starting at full MaxAPs.
            foreach (var postion in Enum.GetValues(positons.GetType()).Cast<Enum>()
                .Where(positons.HasFlag))
            {
                // None is filtered out explicitly, so no subsection is created for it even if the
                // HasFlag filter lets it through.
                if (((ArmourPostion)postion)!= ArmourPostion.None)
                    Pieaces.Add(new ArmourSubsection(this, (ArmourPostion)postion));
            }

            Name = name;
            this.layer = layer;
        }

        public ArmourQualitys Qualitys { get; set; }

        public int MaxAPs { get; set; }

        public string Name { get; set; }

        public bool Metal { get; set; }

        public ArmourLayer Layer { get { return layer; } }

        public List<IArmourSubsection> Pieaces { get; set; }

        /// <summary>
        /// Builds a new list of thirteen items on every call, so each caller gets fresh instances
        /// whose subsection points can change without touching another caller's list.
        /// </summary>
        public static List<IArmour> GetArmours()
        {
            ArmourPostion upper = ArmourPostion.LeftArm | ArmourPostion.RightArm | ArmourPostion.Body;
            ArmourPostion lower = ArmourPostion.RightLeg | ArmourPostion.LeftLeg;
            ArmourPostion arms = ArmourPostion.LeftArm | ArmourPostion.RightArm;
            ArmourQualitys standard = new ArmourQualitys();
            ArmourQualitys medium = new ArmourQualitys { Parital = true };
            ArmourQualitys medium2 = new ArmourQualitys { Weakpoints = true };
            ArmourQualitys high = new ArmourQualitys { Weakpoints = true, Inpentrable = true };

            return new List<IArmour> {
                new Armour(1, standard, upper, ArmourLayer.Leather, "Leather Jack"),
                new Armour(1, standard, ArmourPostion.Body, ArmourLayer.Leather, "Leather Jerkin"),
                new Armour(1, standard, lower, ArmourLayer.Leather, "Leather Leggings"),
                new Armour(1, medium, ArmourPostion.Head, ArmourLayer.Leather, "Leather Skullcap"),
                new Armour(2, medium2, ArmourPostion.Body, ArmourLayer.Hard, "Boiled Leather Breastplate"),
                new Armour(2, standard, lower, ArmourLayer.Flexiable, "Mail Chausses") { Metal = true },
                new Armour(2, standard, upper, ArmourLayer.Flexiable, "Mail Coat") { Metal = true },
                new Armour(2, medium, ArmourPostion.Head, ArmourLayer.Flexiable, "Mail Coif") { Metal = true },
                new Armour(2, high, ArmourPostion.Body, ArmourLayer.Hard, "Plate Breastplate") { Metal = true },
                new Armour(2, medium, ArmourPostion.Head, ArmourLayer.Hard, "Open Helm") { Metal = true },
                new Armour(2, high, arms, ArmourLayer.Hard, "Bracers") { Metal = true },
                new Armour(2, high, lower, ArmourLayer.Hard, "Plate Leggings") { Metal = true },
                new Armour(2, high, ArmourPostion.Head, ArmourLayer.Hard, "Helm") { Metal = true },
            };
        }

        //Deserialisation Constructor
        public Armour(SerializationInfo info, StreamingContext context)
        {
            // Keys read here must match those written in GetObjectData exactly, misspellings
            // included.
            MaxAPs = (int)info.GetValue("MaxArmoutPoints", typeof(int));
            Name = (string)info.GetValue("Name", typeof(string));
            Metal = (bool)info.GetValue("Metal", typeof(bool));
            // The layer is stored by member name and parsed back, so renaming an ArmourLayer
            // member makes older data unreadable.
            layer = (ArmourLayer)Enum.Parse(typeof(ArmourLayer), (string)info.GetValue("ArmourLayer", typeof(string)));

            Qualitys = new ArmourQualitys();
            // Each bool or int property of ArmourQualitys is read from a key of "Qualty." plus its
            // name, so a new property of those types needs no change here. Data saved before that
            // property existed lacks the key, and GetValue then throws.
            foreach (var prop in typeof(ArmourQualitys).GetProperties())
            {
                if (prop.PropertyType.Equals(typeof(bool)))
                    prop.SetValue(Qualitys, info.GetValue("Qualty." + prop.Name, typeof(bool)));
                if (prop.PropertyType.Equals(typeof(int)))
                    prop.SetValue(Qualitys, info.GetValue("Qualty." + prop.Name, typeof(int)));
            }

            // The array is only stashed here, because referenced objects may not be fully built
            // during this constructor.
            rawPieces = info.GetValue("Subsections", typeof(Object)) as IArmourSubsection[];
        }

        /// <summary>
        /// Holds the deserialized subsections from the constructor until SetValuesOnDeserialized
        /// turns them into Pieaces.
        /// </summary>
        IArmourSubsection[] rawPieces;

        [OnDeserialized()]
        private void SetValuesOnDeserialized(StreamingContext context)
        {
            Pieaces = new List<IArmourSubsection>(rawPieces);
            foreach (var sub in Pieaces)
            {
                // A restored subsection has no parent until this call, and its Name, MaxAPs,
                // Qualitys, Layer and Metal all read through that parent.
                sub.SetArmour(this);
            }
        }


        //Serialisation Method
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("MaxArmoutPoints", MaxAPs, typeof(int));
            info.AddValue("Name", Name, typeof(string));
            info.AddValue("Metal", Metal, typeof(bool));
            info.AddValue("ArmourLayer", layer.ToString(), typeof(string));
            // Each subsection writes only its points and position and relies on this parent for
            // the rest.
            info.AddValue("Subsections", Pieaces.ToArray(), typeof(Object));

            // This mirrors the reading loop in the deserialization constructor, and property types
            // other than bool and int are not saved.
            foreach (var prop in typeof(ArmourQualitys).GetProperties())
            {
                if (prop.PropertyType.Equals(typeof(bool)))
                    info.AddValue("Qualty." + prop.Name, prop.GetValue(Qualitys), typeof(bool));
                if (prop.PropertyType.Equals(typeof(int)))
                    info.AddValue("Qualty." + prop.Name, prop.GetValue(Qualitys), typeof(int));
            }
        }
    }
}
