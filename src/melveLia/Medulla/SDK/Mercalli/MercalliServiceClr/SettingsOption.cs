namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
    /// <summary>
    ///     The stabilisation setting of a MercalliMediaServiceComponent that an option control
    ///     (check box, check button, slider, label, menu button) is bound to. Each kind of control
    ///     names a setting in its own words, so one setting carries several names of the same
    ///     value: the check box's "CamSmoothness" is the check button's "Smooth", the slider's
    ///     "RotationX" is the label's "XRotationSmoothing", and so on.
    /// </summary>
    public enum SettingsOption
    {
        /// <summary>
        ///     Bound to nothing: the control shows "?" and writes nothing.
        /// </summary>
        None = 0,

        /// <summary>
        ///     Smoothing of the camera path (CameraSmoothEnabled).
        /// </summary>
        CamSmoothness = 1,
        CameraSmooth = CamSmoothness,
        Smooth = CamSmoothness,
        DeviceCorrection = CamSmoothness,

        /// <summary>
        ///     Rolling shutter compensation (RollingShutterCompenstationEnabled).
        /// </summary>
        RollingShutter = 2,
        RsEnable = RollingShutter,
        RollingShutterCompenstation = RollingShutter,
        GoproCorrection = RollingShutter,

        /// <summary>
        ///     Dynamic camera (DynamicCameraEnabled).
        /// </summary>
        Dynamic = 3,
        DynamicCamera = Dynamic,

        /// <summary>
        ///     Suppression of corrections that uncover the border (SuppressEnabled).
        /// </summary>
        Filter = 4,
        Suppress = Filter,

        /// <summary>
        ///     Smoothing of the rotation about the X axis (XRotationSmoothing and its enabled flag).
        /// </summary>
        XSmoothness = 5,
        XRotationSmoothing = XSmoothness,
        RotationX = XSmoothness,

        /// <summary>
        ///     Smoothing of the rotation about the Y axis.
        /// </summary>
        YSmoothness = 6,
        YRotationSmoothing = YSmoothness,
        RotationY = YSmoothness,

        /// <summary>
        ///     Smoothing of the roll (rotation about the Z axis).
        /// </summary>
        ZSmoothness = 7,
        ZRotationSmoothing = ZSmoothness,
        RotationZ = ZSmoothness,

        /// <summary>
        ///     Smoothing of the zoom.
        /// </summary>
        ZoomSmoothness = 8,
        ZoomSmoothing = ZoomSmoothness,
        Zoom = ZoomSmoothness,

        /// <summary>
        ///     Smoothing of the shift (TranslationSmoothing).
        /// </summary>
        Translation = 9,
        Shift = Translation,

        /// <summary>
        ///     The view scale (ViewScale).
        /// </summary>
        Intensity = 10,
        ViewScale = Intensity,

        /// <summary>
        ///     The dynamic scale factor (DynScaleFactor).
        /// </summary>
        DynamicScaling = 11,
        DynamicScale = DynamicScaling,

        /// <summary>
        ///     Sharpening of the result (VideoSharpIntensity).
        /// </summary>
        VideoSharp = 12,

        /// <summary>
        ///     The border mode (Border).
        /// </summary>
        Border = 13,
        BorderMode = Border,

        /// <summary>
        ///     How the border is filled (BorderFill).
        /// </summary>
        Fill = 14,

        /// <summary>
        ///     Filling the uncovered border with video colours (VideoColorFilling).
        /// </summary>
        VideoColorFilling = 15,
    }
}
