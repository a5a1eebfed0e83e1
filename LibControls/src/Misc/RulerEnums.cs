namespace LibControls.Misc {
    // //////////////////////////// //
    // Ruler Scale Mode             //
    // //////////////////////////// //
    public enum RulerScaleModeEnum { Points, Pixels, Centimetres, Inches, Millimetres  }

    // //////////////////////////// //
    // Ruler Alignment              //
    // //////////////////////////// //
    public enum RulerAlignmentEnum { TopOrLeft, Middle, BottomOrRight }

    // //////////////////////////// //
    // Ruler Orientation            //
    // //////////////////////////// //
    public enum RulerOrientationEnum { Horizontal, Vertical }
}
