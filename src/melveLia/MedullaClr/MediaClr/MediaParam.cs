/*
 * Holds a fixed set of Guid values that other code can use as identifiers: stream types, media
 * object value keys, pixel formats, codecs, containers, encode profiles, frame packing and camera
 * properties, split-screen modes, decoration image keys, purposes, timecode formats, ID_ and Meta_
 * keys, crypt, display, rotation and flip settings. The class has no methods and no instance
 * state; its only members are public static fields and a private constructor. Guid equality
 * compares all 128 bits, so a value matches one of these fields only if every component argument
 * below is the same. Nothing in the class ties one field to another; the groupings exist only in
 * the names.
 */
using System;

namespace melveLia.MedullaClr.MediaClr {
    /// <summary>
    /// Media parameters
    /// </summary>
    public class MediaParam {
        /// <summary>
        /// The first argument, 3496556488, is larger than int.MaxValue (2147483647). Overload
        /// resolution therefore picks the Guid(uint, ushort, ushort, byte × 8) constructor for this
        /// field.
        /// </summary>
        public static Guid StreamType = new Guid(3496556488, 23804, 19250, 145, 166, 233, 145, 22, 14, 47, 82);
        /// <summary>
        /// Here 1190739164 fits in an int and 23804 fits in a short, so the Guid(int, short, short,
        /// byte × 8) overload is the better match. The overload choice does not change the result:
        /// a non-negative argument produces the same 128 bits under either overload. That holds for
        /// every field in this class.
        /// </summary>
        public static Guid StreamType_Video = new Guid(1190739164, 30546, 16522, 146, 20, 15, 84, 63, 127, 190, 156);
        public static Guid StreamType_Audio = new Guid(1829576853, 41370, 19467, 136, 123, 206, 76, 242, 137, 191, 171);
        /// <summary>
        /// The MediaObjectValue_ fields are only Guid values. Nothing in this class attaches a type
        /// or payload to them, so what each one labels is decided by the code that reads or writes
        /// it.
        /// </summary>
        public static Guid MediaObjectValue_ViewName = new Guid(1327982812, 64312, 17486, 140, 29, 22, 12, 137, 37, 219, 52);
        public static Guid MediaObjectValue_InternalName = new Guid(1273057999, 7472, 18951, 169, 63, 225, 93, 87, 63, 120, 249);
        public static Guid MediaObjectValue_Path = new Guid(488642299, 61598, 19151, 166, 113, 60, 214, 185, 4, 145, 116);
        public static Guid MediaObjectValue_Clip = new Guid(2796834432, 21508, 17805, 191, 0, 172, 91, 74, 48, 134, 33);
        public static Guid MediaObjectValue_TimeSliceCollection = new Guid(1349961395, 46061, 19073, 128, 148, 65, 53, 196, 50, 149, 68);
        public static Guid MediaObjectValue_TimeSlice = new Guid(3742864231, 64836, 18555, 163, 151, 120, 35, 24, 26, 149, 142);
        public static Guid MediaObjectValue_MediaClipPartCollection = new Guid(452644914, 1175, 16385, 158, 112, 19, 50, 200, 165, 9, 65);
        public static Guid MediaObjectValue_MediaClipPart = new Guid(3040759080, 4718, 19948, 181, 162, 36, 69, 212, 190, 201, 105);
        /// <summary>
        /// The MediaFormat_ fields run down to MediaFormat_YUV420P. They are opaque identifiers,
        /// and no byte layout, stride or channel order is derived from them here. Comparing against
        /// one of them is a plain Guid equality test.
        /// </summary>
        public static Guid MediaFormat_BGRA_UNIT8 = new Guid(690995635, 15456, 17537, 179, 235, 14, 221, 138, 212, 64, 167);
        public static Guid MediaFormat_BGRX_UNIT8 = new Guid(2603265398, 45014, 18286, 129, 127, 237, 87, 153, 215, 131, 109);
        public static Guid MediaFormat_BGR_UNIT8 = new Guid(2383884014, 12677, 17522, 135, 180, 152, 154, 31, 194, 222, 219);
        public static Guid MediaFormat_BGRA_FLOAT32 = new Guid(2674772270, 9182, 19958, 188, 148, 214, 92, 170, 192, 62, 232);
        public static Guid MediaFormat_VUY444 = new Guid(1198175336, 8610, 17027, 164, 32, 18, 133, 17, 120, 106, 182);
        public static Guid MediaFormat_VUYA444 = new Guid(493155392, 39783, 19968, 190, 246, 115, 1, 87, 78, 36, 95);
        public static Guid MediaFormat_VUYA444_FLOAT32 = new Guid(768476165, 9473, 18180, 163, 170, 14, 100, 89, 125, 182, 183);
        public static Guid MediaFormat_YUYV422 = new Guid(80046000, 19176, 19096, 187, 84, 185, 254, 35, 84, 34, 107);
        public static Guid MediaFormat_UYVY422 = new Guid(1666884240, 41160, 20227, 177, 174, 158, 250, 109, 179, 95, 243);
        public static Guid MediaFormat_Gray_UNIT8 = new Guid(2674288306, 38894, 19344, 186, 18, 170, 251, 148, 209, 183, 210);
        public static Guid MediaFormat_Gray_UNIT16 = new Guid(798302050, 19673, 17351, 153, 84, 200, 205, 4, 167, 72, 189);
        public static Guid MediaFormat_Gray_FLOAT32 = new Guid(2758422670, 27673, 18935, 163, 215, 185, 246, 209, 59, 7, 22);
        public static Guid MediaFormat_YUV420P = new Guid(2529754895, 15625, 18303, 165, 111, 132, 183, 180, 68, 192, 25);
        /// <summary>
        /// MediaCodec_EncAudio and MediaCodec_EncVideo share the MediaCodec_ prefix with the
        /// specific codecs that follow. The class does not mark them as a different kind of entry.
        /// Any distinction between the two groups has to come from the code that uses them.
        /// </summary>
        public static Guid MediaCodec_EncAudio = new Guid(1365466276, 50412, 19873, 134, 230, 183, 168, 56, 222, 71, 215);
        public static Guid MediaCodec_EncVideo = new Guid(1734099942, 63997, 17394, 185, 5, 83, 56, 182, 69, 101, 132);
        public static Guid MediaCodec_H264 = new Guid(4098020487, 38773, 18607, 168, 8, 242, 130, 180, 179, 163, 21);
        public static Guid MediaCodec_AAC = new Guid(1740357305, 6630, 19565, 164, 252, 89, 189, 6, 28, 96, 219);
        public static Guid MediaCodec_MJPEG = new Guid(4144198694, 53571, 17986, 174, 32, 12, 215, 28, 34, 32, 187);
        public static Guid MediaCodec_PRORES = new Guid(3053403334, 61832, 19984, 134, 184, 179, 125, 194, 34, 80, 228);
        public static Guid MediaCodec_PCM16LE = new Guid(3374408731, 60027, 18530, 136, 223, 15, 219, 77, 36, 115, 11);
        public static Guid MediaCodec_AC3 = new Guid(2345383518, 34275, 19055, 163, 52, 138, 111, 255, 4, 46, 78);
        public static Guid MediaCodec_ALAC = new Guid(1747680849, 3068, 18507, 131, 16, 66, 41, 69, 121, 135, 197);
        public static Guid MediaCodec_H265 = new Guid(3795727241, 59255, 17992, 132, 63, 115, 81, 53, 167, 42, 183);
        public static Guid MediaCodec_Intel420 = new Guid(4190475693, 41482, 18342, 133, 62, 69, 113, 243, 147, 45, 99);
        public static Guid MediaCodec_CanopusHQ = new Guid(742636671, 2416, 17942, 179, 110, 71, 95, 38, 208, 161, 187);
        public static Guid MediaCodec_CanopusHQX = new Guid(3931562334, 50870, 19385, 134, 237, 216, 232, 81, 61, 160, 50);
        /// <summary>
        /// MediaContainerType is followed by fields that carry its name plus a suffix. By name it
        /// reads as a key with its possible values. The code, though, only declares separate
        /// unrelated Guids, so no lookup or validation follows from this grouping.
        /// </summary>
        public static Guid MediaContainerType = new Guid(2205956438, 61161, 17982, 173, 85, 113, 4, 126, 74, 126, 114);
        public static Guid MediaContainerType_MP4 = new Guid(2373287256, 19000, 18907, 157, 215, 239, 50, 163, 115, 94, 248);
        public static Guid MediaContainerType_MOV = new Guid(2673350177, 56687, 18851, 130, 9, 12, 54, 223, 199, 112, 119);
        public static Guid MediaContainerType_AVI = new Guid(305244064, 33525, 20029, 133, 106, 182, 133, 34, 72, 97, 234);
        public static Guid MediaContainerType_JPEG = new Guid(3534970416, 44842, 17696, 128, 152, 112, 137, 28, 210, 114, 140);
        public static Guid MediaContainerType_TIFF = new Guid(517629930, 39508, 19922, 186, 197, 109, 62, 223, 5, 199, 246);
        /// <summary>
        /// The three encode profile fields are declared in the order Medium, Low, High. Declaration
        /// order carries no meaning for Guids, so nothing can rank these profiles by their position
        /// or their numeric value.
        /// </summary>
        public static Guid MediaObjectValue_EncodeProfile_NormalMedium = new Guid(1630532910, 50552, 17134, 174, 163, 154, 179, 180, 121, 13, 210);
        public static Guid MediaObjectValue_EncodeProfile_NormalLow = new Guid(2094164675, 30402, 17334, 160, 87, 240, 110, 252, 114, 225, 149);
        public static Guid MediaObjectValue_EncodeProfile_NormalHigh = new Guid(3519145151, 12547, 18860, 145, 92, 100, 185, 238, 86, 175, 16);
        /// <summary>
        /// ValueType_FramePackingProperty is followed by the FramePacking_ values, in the same
        /// key-then-values naming pattern as the container and camera groups. No check here limits
        /// the property to those three values.
        /// </summary>
        public static Guid ValueType_FramePackingProperty = new Guid(1682786213, 39535, 19722, 183, 169, 89, 85, 158, 216, 90, 48);
        public static Guid FramePacking_Standard = new Guid(227244486, 2835, 17329, 185, 110, 91, 106, 60, 233, 146, 252);
        public static Guid FramePacking_S3D_SideBySide = new Guid(1900275022, 23029, 20097, 187, 53, 184, 187, 60, 24, 103, 43);
        public static Guid FramePacking_S3D_TopBottom = new Guid(640082114, 8249, 18501, 147, 16, 125, 250, 7, 144, 66, 72);
        /// <summary>
        /// ValueType_CameraTypeProperty is followed by two CameraType_ values. As with every field
        /// in this class, matching one of them depends only on Guid equality.
        /// </summary>
        public static Guid ValueType_CameraTypeProperty = new Guid(4221353347, 33639, 18567, 136, 242, 62, 141, 110, 252, 47, 139);
        public static Guid CameraType_Standard = new Guid(1638804892, 26297, 19558, 179, 196, 248, 103, 69, 203, 146, 18);
        public static Guid CameraType_Spherical = new Guid(3883617902, 50951, 17440, 190, 130, 209, 243, 128, 46, 67, 81);
        /// <summary>
        /// These ValueType_ fields have no FramePacking_ or CameraType_ style values after them in
        /// this class. ValueType_RGBA32f and ValueType_Orientation3D likewise stand alone.
        /// </summary>
        public static Guid ValueType_SphericalVideoCaptureMetricProperty = new Guid(2959026089, 22320, 20017, 177, 171, 243, 189, 237, 209, 18, 120);
        public static Guid ValueType_InterpupillaryDistanceProperty = new Guid(271199831, 12031, 16970, 157, 148, 190, 173, 141, 96, 51, 54);
        public static Guid ValueType_RGBA32f = new Guid(3854210508, 4986, 17400, 153, 226, 69, 233, 46, 228, 217, 157);
        public static Guid ValueType_TimeCodeOffsetProperty = new Guid(2831121170, 43175, 19933, 147, 170, 35, 109, 86, 68, 103, 35);
        public static Guid ValueType_Orientation3D = new Guid(3074203087, 40467, 20263, 131, 155, 181, 63, 222, 238, 227, 180);
        /// <summary>
        /// There are ten MediaSplitscreenValue_ fields in all, ending at
        /// MediaSplitscreenValue_BottomPart. The class does not enforce any exclusivity or
        /// combination rules among them.
        /// </summary>
        public static Guid MediaSplitscreenValue_OnlySource = new Guid(377031519, 48727, 20035, 177, 32, 244, 68, 27, 32, 203, 201);
        public static Guid MediaSplitscreenValue_OnlyTarget = new Guid(819607437, 13645, 20438, 151, 249, 80, 162, 99, 203, 223, 248);
        public static Guid MediaSplitscreenValue_LeftToRight = new Guid(1869657807, 65100, 19197, 189, 255, 182, 148, 255, 173, 29, 12);
        public static Guid MediaSplitscreenValue_TopToBottom = new Guid(293678396, 1628, 18065, 159, 182, 51, 39, 193, 225, 45, 187);
        public static Guid MediaSplitscreenValue_LeftToRightSplit = new Guid(1170627857, 57976, 18660, 137, 197, 246, 177, 188, 41, 139, 1);
        public static Guid MediaSplitscreenValue_TopToBottomSplit = new Guid(1383492831, 32913, 18368, 190, 200, 68, 217, 149, 4, 74, 65);
        public static Guid MediaSplitscreenValue_LeftPart = new Guid(3913783126, 54244, 19309, 145, 110, 190, 173, 103, 222, 188, 151);
        public static Guid MediaSplitscreenValue_RightPart = new Guid(2848989421, 52577, 20381, 160, 244, 189, 185, 95, 201, 153, 46);
        public static Guid MediaSplitscreenValue_TopPart = new Guid(2073724518, 54433, 17075, 176, 197, 81, 220, 45, 19, 207, 79);
        public static Guid MediaSplitscreenValue_BottomPart = new Guid(1813064134, 7885, 16532, 177, 6, 28, 6, 169, 255, 47, 9);
        /// <summary>
        /// The DecoImageKey_ fields are four keys: Source, Target, Watermark and Logo. Being Guids,
        /// they can sit as dictionary keys next to other Guid keys from this class without any
        /// string formatting.
        /// </summary>
        public static Guid DecoImageKey_Source = new Guid(4164758280, 18642, 19345, 146, 251, 16, 85, 96, 102, 159, 84);
        public static Guid DecoImageKey_Target = new Guid(2257199527, 58057, 17251, 179, 3, 60, 100, 246, 48, 127, 70);
        public static Guid DecoImageKey_Watermark = new Guid(3685067498, 59122, 19716, 186, 135, 12, 203, 243, 115, 175, 244);
        public static Guid DecoImageKey_Logo = new Guid(3920425854, 36759, 19923, 143, 235, 11, 32, 148, 35, 157, 193);
        /// <summary>
        /// The MediaPurpose_ fields are Playback, Preview and Export. Only their names separate
        /// them.
        /// </summary>
        public static Guid MediaPurpose_Playback = new Guid(761953580, 37274, 16494, 149, 9, 28, 167, 11, 189, 178, 131);
        public static Guid MediaPurpose_Preview = new Guid(3236744586, 64805, 16706, 147, 130, 214, 218, 9, 211, 39, 206);
        public static Guid MediaPurpose_Export = new Guid(2533031500, 14605, 16690, 156, 108, 193, 252, 61, 49, 120, 100);
        /// <summary>
        /// Exactly two TimecodeFormat_ values are declared here, SmpteDropped and SmpteNonDropped.
        /// No frame-rate arithmetic is tied to them in this class.
        /// </summary>
        public static Guid TimecodeFormat_SmpteDropped = new Guid(2707249521, 4741, 17269, 138, 42, 160, 91, 146, 5, 194, 218);
        public static Guid TimecodeFormat_SmpteNonDropped = new Guid(3268453920, 21919, 18884, 161, 174, 112, 60, 189, 218, 18, 182);
        /// <summary>
        /// EnvarcGpuEnabled stands alone and fits none of the prefix groups around it.
        /// </summary>
        public static Guid EnvarcGpuEnabled = new Guid(3709570377, 30100, 19351, 167, 48, 55, 217, 180, 87, 31, 31);
        /// <summary>
        /// The ID_ fields run through ID_SelectedTimeSlice. ID_TimeBounds and ID_TimeBounds2 are
        /// separate fields with different component values, so the two compare unequal.
        /// </summary>
        public static Guid ID_FileName = new Guid(2716650250, 6365, 19239, 175, 208, 150, 17, 210, 6, 140, 203);
        public static Guid ID_OutFileName = new Guid(4269811889, 14863, 20479, 186, 39, 49, 29, 34, 252, 5, 3);
        public static Guid ID_Selected = new Guid(1275639171, 42638, 16853, 183, 135, 66, 171, 179, 208, 130, 27);
        public static Guid ID_Extended = new Guid(3062372335, 16893, 16612, 156, 243, 115, 45, 111, 20, 213, 170);
        public static Guid ID_CutInTime = new Guid(4148280084, 34774, 20477, 173, 133, 135, 236, 150, 63, 133, 209);
        public static Guid ID_CutOutTime = new Guid(273135481, 45434, 17891, 167, 172, 242, 142, 121, 4, 50, 109);
        public static Guid ID_MarkInTime = new Guid(1097330898, 22615, 17746, 168, 2, 251, 250, 192, 54, 40, 31);
        public static Guid ID_MarkOutTime = new Guid(2298639640, 49315, 16886, 163, 249, 16, 95, 144, 235, 164, 158);
        public static Guid ID_OffsetTimeCode = new Guid(397775862, 19737, 17483, 129, 118, 131, 56, 22, 202, 180, 108);
        public static Guid ID_BinClips = new Guid(713927254, 42660, 19938, 163, 227, 86, 212, 42, 5, 168, 201);
        public static Guid ID_ClipID = new Guid(1138209478, 65151, 17706, 146, 116, 125, 34, 135, 162, 138, 144);
        public static Guid ID_ItemID = new Guid(2583905931, 53102, 19360, 129, 14, 131, 40, 192, 166, 6, 127);
        public static Guid ID_ParentID = new Guid(1434131791, 59110, 20453, 130, 220, 155, 56, 46, 51, 251, 66);
        public static Guid ID_TimecodeFormatType = new Guid(4057289538, 760, 16588, 157, 189, 2, 93, 81, 189, 118, 158);
        public static Guid ID_MediaSingleton = new Guid(3095406418, 52446, 18777, 177, 226, 222, 83, 62, 70, 136, 241);
        public static Guid ID_MouseWheelForward = new Guid(3145058371, 60030, 18558, 180, 18, 7, 120, 8, 143, 7, 156);
        public static Guid ID_Trimming = new Guid(2858294774, 56260, 18259, 179, 67, 236, 34, 211, 231, 56, 187);
        public static Guid ID_Sliced = new Guid(653625517, 52458, 17278, 169, 8, 135, 245, 5, 231, 82, 68);
        public static Guid ID_CursorTime = new Guid(552050422, 22179, 18764, 144, 95, 38, 175, 120, 3, 220, 174);
        public static Guid ID_TimeMeasureType = new Guid(3551459383, 31076, 18316, 147, 49, 109, 38, 142, 102, 91, 122);
        public static Guid ID_NumBlockNavigation = new Guid(3552485644, 10885, 17324, 132, 53, 144, 83, 217, 159, 241, 65);
        public static Guid ID_Title = new Guid(1094690287, 21995, 19242, 178, 84, 253, 37, 98, 221, 77, 10);
        public static Guid ID_Description = new Guid(2465516238, 9798, 18460, 189, 79, 130, 51, 47, 179, 36, 194);
        public static Guid ID_Privacy = new Guid(3459761924, 5817, 18939, 184, 151, 185, 78, 83, 171, 254, 246);
        public static Guid ID_TimelineShowTimeSpan = new Guid(1844771766, 46273, 16600, 191, 108, 212, 181, 111, 96, 113, 125);
        public static Guid ID_ExportMediaEnabled = new Guid(227151566, 11187, 20440, 170, 120, 174, 18, 190, 1, 169, 170);
        public static Guid ID_TimeBounds = new Guid(3813417710, 4377, 18609, 164, 124, 77, 110, 6, 224, 30, 207);
        public static Guid ID_TimeBounds2 = new Guid(636709253, 50656, 19167, 163, 185, 36, 153, 255, 82, 27, 209);
        public static Guid ID_SelectedTimeSlice = new Guid(734808723, 48389, 18520, 137, 246, 56, 233, 233, 188, 100, 165);
        /// <summary>
        /// Meta_IgnoreNewClipsIDs and Meta_NewClipsIDs differ only in name prefix wording. Their
        /// Guid values differ, so they cannot be confused in an equality check.
        /// </summary>
        public static Guid Meta_IgnoreNewClipsIDs = new Guid(2137996342, 11946, 17151, 137, 127, 58, 219, 61, 189, 12, 47);
        public static Guid Meta_NewClipsIDs = new Guid(3133295891, 11767, 19273, 132, 47, 233, 109, 147, 161, 209, 88);
        /// <summary>
        /// MediaCryptType and MediaCryptKey are two separate identifiers, and MediaCryptType_Xor32
        /// follows them. The class declares only these identifiers. Any key material or transform
        /// lives wherever they are consumed.
        /// </summary>
        public static Guid MediaCryptType = new Guid(2562397475, 4141, 17617, 166, 129, 93, 220, 78, 130, 146, 194);
        public static Guid MediaCryptKey = new Guid(389246290, 50175, 19915, 157, 119, 13, 78, 204, 44, 39, 152);
        public static Guid MediaCryptType_Xor32 = new Guid(1953106510, 7215, 20364, 141, 138, 127, 119, 85, 51, 139, 35);
        /// <summary>
        /// MediaDisplayType is followed by three values, and the names are kept exactly as
        /// declared, including MediaDisplayType_AnaglpyhRC.
        /// </summary>
        public static Guid MediaDisplayType = new Guid(1522505206, 65370, 17965, 172, 83, 245, 158, 89, 168, 163, 162);
        public static Guid MediaDisplayType_AnaglpyhRC = new Guid(4034171497, 60760, 19055, 190, 70, 54, 111, 13, 164, 29, 26);
        public static Guid MediaDisplayType_OnlyLeftEye = new Guid(396831748, 43742, 18910, 130, 50, 67, 196, 29, 134, 22, 111);
        public static Guid MediaDisplayType_OnlyRightEye = new Guid(432957613, 42754, 19518, 177, 199, 179, 89, 151, 155, 198, 238);
        /// <summary>
        /// MediaFrameRotation is followed by 90cw, 90ccw and 180 values. None is declared for 0
        /// degrees, so any code testing these values needs its own handling for when none of them
        /// applies.
        /// </summary>
        public static Guid MediaFrameRotation = new Guid(3183198019, 50299, 18259, 141, 0, 205, 212, 199, 185, 53, 224);
        public static Guid MediaFrameRotation_90cw = new Guid(3582256904, 56048, 16635, 129, 222, 228, 251, 233, 251, 239, 104);
        public static Guid MediaFrameRotation_90ccw = new Guid(2622801814, 57858, 17905, 138, 18, 12, 20, 223, 145, 24, 46);
        public static Guid MediaFrameRotation_180 = new Guid(3179447913, 5925, 17670, 180, 20, 255, 215, 12, 215, 132, 63);
        /// <summary>
        /// MediaFrameFlip is followed by Horizontal, Vertical and Diagonal values. Each is a
        /// separate Guid, so a combination of flips cannot be expressed by one of these fields
        /// alone.
        /// </summary>
        public static Guid MediaFrameFlip = new Guid(3380129128, 16560, 20036, 141, 191, 231, 56, 48, 154, 86, 173);
        public static Guid MediaFrameFlip_Horizontal = new Guid(1391113115, 2953, 18837, 150, 26, 74, 70, 58, 78, 215, 13);
        public static Guid MediaFrameFlip_Vertical = new Guid(2989614722, 10831, 17542, 183, 237, 148, 51, 38, 180, 183, 101);
        public static Guid MediaFrameFlip_Diagonal = new Guid(1733440561, 44174, 19309, 155, 138, 83, 108, 47, 5, 92, 0);

        /// <summary>
        /// The private constructor blocks instances and derived classes from outside this class.
        /// The only way to use it is through the static fields. With no static constructor
        /// declared, the runtime may run the field initializers at any point before the first
        /// static field access.
        /// </summary>
        private MediaParam() {
        }
    }
}
