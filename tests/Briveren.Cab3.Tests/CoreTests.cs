/*
 * Checks the loco type tables and the labels of DbBase3View. Known codes give table entries or
 * fixed labels, and unknown codes give null or a fallback. Setting a code raises change notices
 * for both the code and its label.
 */
using System.Collections.Generic;
using Briveren.Cab3.Core;

namespace Briveren.Cab3.Tests
{
    public class CoreTests
    {
        [Fact]
        public void Loco_type_tables_tell_supported_control_and_sound_types()
        {
            Assert.True(EngineControlTypeClassList.GetEngineControlTypeClass(EngineLocoType.Diesel).R100);
            Assert.False(EngineControlTypeClassList.GetEngineControlTypeClass(EngineLocoType.Crane).TMCC);
            Assert.True(EngineSoundTypeClassList.GetEngineSoundTypeClass(EngineLocoType.BriverenAcela).RailSounds5);
            Assert.False(EngineSoundTypeClassList.GetEngineSoundTypeClass(EngineLocoType.Transformer).RailSounds);
            // Code 7 is in neither table, so both lookups return null rather than an empty entry.
            Assert.Null(EngineControlTypeClassList.GetEngineControlTypeClass((EngineLocoType)7));
            Assert.Null(EngineSoundTypeClassList.GetEngineSoundTypeClass((EngineLocoType)7));
        }

        [Fact]
        public void Record_labels_for_known_and_unknown_codes()
        {
            var view = new DbBase3View { LocoType = (int)EngineLocoType.Accessory, ControlType = (int)ControlTypes.Lionchief, EngineType = (int)EngineTypes.Rail };
            Assert.Equal("Access", view.LocoTypeString);
            Assert.Equal("Lionchief", view.ControlTypeString);
            Assert.Equal("RF", view.EngineTypeString);

            // Unknown loco and control codes show as their number, but an unknown engine type 7
            // shows as "LEG", not "7".
            view = new DbBase3View { LocoType = 99, ControlType = 42, EngineType = 7 };
            Assert.Equal("99", view.LocoTypeString);
            Assert.Equal("42", view.ControlTypeString);
            Assert.Equal("LEG", view.EngineTypeString);
        }

        [Fact]
        public void Changing_a_code_notifies_its_label()
        {
            var view = new DbBase3View();
            var changed = new List<string>();
            view.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            view.LocoType = (int)EngineLocoType.Steam;
            view.ControlType = (int)ControlTypes.Legacy;
            view.EngineType = (int)EngineTypes.BLE;

            // Each set raises the code's name and then its label's name, in that order. The list
            // is compared whole, so an extra or reordered notice fails.
            Assert.Equal(new[] { "LocoType", "LocoTypeString", "ControlType", "ControlTypeString", "EngineType", "EngineTypeString" }, changed);

            var image = new DbImageBase3View();
            image.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            image.ImageType = ImageTypeEnum.Custom;
            Assert.Equal("ImageType", changed[^1]);
        }
    }
}
