namespace blueControlAPI.WhComm.Zkz {

  public sealed partial class DoorParameter {
    /// <summary>
    /// The optional field as a nullable value: null reads an unset field and clears it when set.
    /// </summary>
    public int? TuerzeitSecs_ {
      get { return HasTuerzeitSecs ? TuerzeitSecs : null; }
      set { if (value.HasValue) TuerzeitSecs = value.Value; else ClearTuerzeitSecs(); }
    }

    public int? TueroffenzeitSecs_ {
      get { return HasTueroffenzeitSecs ? TueroffenzeitSecs : null; }
      set { if (value.HasValue) TueroffenzeitSecs = value.Value; else ClearTueroffenzeitSecs(); }
    }

    public int? BwhtimeSecs_ {
      get { return HasBwhtimeSecs ? BwhtimeSecs : null; }
      set { if (value.HasValue) BwhtimeSecs = value.Value; else ClearBwhtimeSecs(); }
    }
  }
}
