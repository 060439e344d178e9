// ReSharper disable once CheckNamespace
namespace ProDataIPC
{
  public partial class ProDataServerModel
  {
    /// <summary>Save Pro to a file.</summary>
    /// <param name="commands">The commands.</param>
    /// <returns></returns>
    public byte[] TMO_SaveProToFile(byte[] commands)
    {
      // The arguments are read by position: 0 is the output folder, 1 the project name, 2 the file
      // name and 3 the job name. The reply code is 0 when the file was written and -1 otherwise.
      var cmd = new IPCCommand((int)ProCommands.TMO_SaveProToFile, commands);
      var outputFolder = cmd.GetString(0);
      var projectName = cmd.GetString(1);
      var proName = cmd.GetString(2);
      var transactionControlJobName = cmd.GetString(3);
      var returnVal = PrepareOutputFile(outputFolder, projectName, proName, transactionControlJobName);

      return cmd.OutputToClient(returnVal ? 0 : -1);
    }

    /// <summary>
    /// Builds the target path from the folder, the project name and the file name, creating the
    /// project folder if needed. It then asks the engine to write the current project there and
    /// reports whether the engine returned 0.
    /// </summary>
    private bool PrepareOutputFile(string outputFolder, string projectName, string proName,
      string transactionControlJobName)
    {
      var tempTemplatePath = outputFolder;
      // The separator is appended only when the folder is non-empty and does not already end with
      // a backslash, so a caller's trailing separator is not doubled. An empty folder gets no
      // separator and yields a path relative to the working directory.
      if (tempTemplatePath.Length > 0 && tempTemplatePath[tempTemplatePath.Length - 1] != '\\')
        tempTemplatePath += XorTextTransform.ApplyXor("", 60175);

      // The project name becomes a subfolder below the output folder, and it is wrapped in
      // transformed text on both sides so that the file name can be appended directly later.
      tempTemplatePath = tempTemplatePath + XorTextTransform.ApplyXor("", 61891) + projectName +
        XorTextTransform.ApplyXor("", 60175);
      // CreateDirectory also creates any missing parent folders, so a deep output folder that does
      // not yet exist still works.
      if (!System.IO.Directory.Exists(tempTemplatePath))
        System.IO.Directory.CreateDirectory(tempTemplatePath);

      var fileName = proName;

      // When no file name is given, it is derived from the job name. For example, job "Job1" gives
      // "Job1.pro". A non-empty file name is used as given, with no extension added.
      if (proName.Length == 0)
        fileName = transactionControlJobName + ".pro";

      tempTemplatePath += fileName;

      // The project variable holding the job name is registered only when the target file does not
      // exist yet. Overwriting an existing file skips this step.
      if (!System.IO.File.Exists(tempTemplatePath))
      {
        // The engine takes fixed 17-byte buffers. The variable name is encoded as ASCII and the
        // job name in the system default encoding, each sized to 17 bytes by
        // StringToByteArrayToLength.
        EngineInterop.TM_AddStringProjVar(Brimeto.Notelib.NLString.StringToByteArrayToLength(
          XorTextTransform.ApplyXor("", 59120), 17, System.Text.Encoding.ASCII), 17,
          Brimeto.Notelib.NLString.StringToByteArrayToLength(transactionControlJobName, 17,
            System.Text.Encoding.Default));
      }

      var writeResult = 0;
      // The full path is passed as a 256-byte buffer in the system default encoding. Only the
      // return value decides success: 0 means true.
      return EngineInterop.TM_WriteProject(0,
        Brimeto.Notelib.NLString.StringToByteArrayToLength(tempTemplatePath, 256, System.Text.Encoding.Default),
        ref writeResult) == 0;
    }

    /// <summary>Disposes the TemplateEditor.</summary>
    /// <param name="commands">The commands.</param>
    /// <returns></returns>
    public byte[] TE_Dispose(byte[] commands)
    {
      // Fails with -1 when no editor exists. Clearing the field after Dispose is what lets
      // TE_TemplateEditor1 or TE_TemplateEditor2 create a new editor, because both refuse while
      // one is held.
      var cmd = new IPCCommand((int)ProCommands.TE_Dispose, commands);
      if (templateEditor == null)
        return cmd.OutputToClient(-1);

      templateEditor.Dispose();
      templateEditor = null;

      return cmd.OutputToClient(0);
    }

    /// <summary>Creates the TemplateEditor.</summary>
    /// <param name="commands">The commands.</param>
    /// <returns></returns>
    public byte[] TE_TemplateEditor1(byte[] commands)
    {
      // Only one editor instance is held at a time. A second create request gets -1 until
      // TE_Dispose has run, and the existing editor is left untouched.
      var cmd = new IPCCommand((int)ProCommands.TE_TemplateEditor1, commands);
      if (templateEditor != null)
        return cmd.OutputToClient(-1);

      // The slots are project key, typical key, station (a double), template name, finished-grade
      // flag and locked-template flag. The flags are passed through as ints.
      var projectKey = cmd.GetInt(0);
      var typicalKey = cmd.GetInt(1);
      var station = cmd.GetDouble(2);
      var templateName = cmd.GetString(3);
      var finishedGradeOnly = cmd.GetInt(4);
      var applyLockedTemplates = cmd.GetInt(5);

      // The name is wrapped in CStringWrapper1 before it reaches the native constructor, the same
      // wrapper the static station queries use.
      templateEditor = new SCS900DxfUnmanaged.TemplateEditor(projectKey, typicalKey, station,
        new SCS900DxfUnmanaged.CStringWrapper1(templateName), finishedGradeOnly, applyLockedTemplates);

      return cmd.OutputToClient(0);
    }

    /// <summary>Creates the TemplateEditor.</summary>
    /// <param name="commands">The commands.</param>
    /// <returns></returns>
    public byte[] TE_TemplateEditor2(byte[] commands)
    {
      // This overload selects the template by index rather than by name and has no finished-grade
      // flag. It is subject to the same single-instance rule.
      var cmd = new IPCCommand((int)ProCommands.TE_TemplateEditor2, commands);
      if (templateEditor != null)
        return cmd.OutputToClient(-1);

      var projectKey = cmd.GetInt(0);
      var typicalKey = cmd.GetInt(1);
      // Slot 2 is read here with GetInt, unlike the double station in TE_TemplateEditor1, so the
      // client must encode it to match.
      var station = cmd.GetInt(2);
      var templateIndex = cmd.GetInt(3);
      var applyLockedTemplates = cmd.GetInt(4);

      templateEditor = new SCS900DxfUnmanaged.TemplateEditor(projectKey, typicalKey, station, templateIndex,
        applyLockedTemplates);

      return cmd.OutputToClient(0);
    }

    /// <summary>Gets the number of finished grade templates.</summary>
    /// <param name="commands">The commands.</param>
    /// <returns></returns>
    public byte[] TE_GetNumberOfFinishedGradeTemplates(byte[] commands)
    {
      // This is a static query on the native type and does not need or touch the held editor. The
      // native count is returned directly as the reply code.
      var cmd = new IPCCommand((int)ProCommands.TE_GetNumberOfFinishedGradeTemplates, commands);
      var typicalKey = cmd.GetInt(0);

      var result = SCS900DxfUnmanaged.TemplateEditor.GetNumberOfFinishedGradeTemplates(typicalKey);

      return cmd.OutputToClient(result);
    }

    /// <summary>Gets the FinishedGradeTemplateStation for this typical.</summary>
    /// <param name="commands">The commands.</param>
    /// <returns></returns>
    public byte[] TE_GetFinishedGradeTemplateStation(byte[] commands)
    {
      // Slots 2 and 3 are both input and output. The native call fills the station through its out
      // parameter and may change the wrapped name, and both are written back into the command
      // before the reply.
      var cmd = new IPCCommand((int)ProCommands.TE_GetFinishedGradeTemplateStation, commands);

      var projectKey = cmd.GetInt(0);
      var typicalKey = cmd.GetInt(1);
      var station = cmd.GetDouble(2);
      var name = cmd.GetString(3);
      var next = cmd.GetInt(4);
      var applyLockedTemplates = cmd.GetInt(5);
      var nameWrapper = new SCS900DxfUnmanaged.CStringWrapper1(name);

      // The station read from slot 2 is replaced by the out argument, so only the name and flags
      // actually feed the lookup.
      var result = SCS900DxfUnmanaged.TemplateEditor.GetFinishedGradeTemplateStation(projectKey, typicalKey,
        out station, nameWrapper, next, applyLockedTemplates);

      cmd.SetDouble(2, station);
      cmd.SetString(3, nameWrapper.GetText());

      // The reply code is 1 when the native call returned true and 0 otherwise. The updated slots
      // travel back with it in the same command.
      return cmd.OutputToClient(result ? 1 : 0);
    }

    /// <summary>Gets the TemplateStation for this typical.</summary>
    /// <param name="commands">The commands.</param>
    /// <returns></returns>
    public byte[] TE_GetFirstTemplateStation(byte[] commands)
    {
      // This follows the same in/out pattern as TE_GetFinishedGradeTemplateStation, except that
      // slot 5 is the finished-grade flag rather than the locked-template flag.
      var cmd = new IPCCommand((int)ProCommands.TE_GetFirstTemplateStation, commands);

      var projectKey = cmd.GetInt(0);
      var typicalKey = cmd.GetInt(1);
      var station = cmd.GetDouble(2);
      var name = cmd.GetString(3);
      var next = cmd.GetInt(4);
      var finishedGradeOnly = cmd.GetInt(5);
      var nameWrapper = new SCS900DxfUnmanaged.CStringWrapper1(name);

      var result = SCS900DxfUnmanaged.TemplateEditor.GetFirstTemplateStation(projectKey, typicalKey, out station,
        nameWrapper, next, finishedGradeOnly);

      cmd.SetDouble(2, station);
      cmd.SetString(3, nameWrapper.GetText());

      return cmd.OutputToClient(result ? 1 : 0);
    }

    /// <summary>Gets the next template station.</summary>
    /// <param name="commands">The commands.</param>
    /// <returns></returns>
    public byte[] TE_GetNextTemplateStation(byte[] commands)
    {
      // Slot 2 carries the station to step from and is input only. Slot 3 receives the next
      // station and slot 4 its template name. Callers can walk templates forward by feeding slot 3
      // back into slot 2.
      var cmd = new IPCCommand((int)ProCommands.TE_GetNextTemplateStation, commands);

      var projectKey = cmd.GetInt(0);
      var typicalKey = cmd.GetInt(1);
      var currentStation = cmd.GetDouble(2);
      var nextStation = cmd.GetDouble(3);
      var nextTemplateName = cmd.GetString(4);
      var finishedGradeOnly = cmd.GetInt(5);

      var applyLockedTemplates = cmd.GetInt(6);
      var nameWrapper = new SCS900DxfUnmanaged.CStringWrapper1(nextTemplateName);
      // Unlike GetFirstTemplateStation, no "next" argument is passed. Direction comes from the
      // method itself.
      var result = SCS900DxfUnmanaged.TemplateEditor.GetNextTemplateStation(projectKey, typicalKey, currentStation,
        out nextStation, nameWrapper, finishedGradeOnly,
        applyLockedTemplates);

      cmd.SetDouble(3, nextStation);
      cmd.SetString(4, nameWrapper.GetText());

      return cmd.OutputToClient(result ? 1 : 0);
    }

    /// <summary>Gets the last template station.</summary>
    /// <param name="commands">The commands.</param>
    /// <returns></returns>
    public byte[] TE_GetPreviousTemplateStation(byte[] commands)
    {
      // This mirrors TE_GetNextTemplateStation, with slot 3 receiving the preceding station
      // instead of the following one.
      var cmd = new IPCCommand((int)ProCommands.TE_GetPreviousTemplateStation, commands);

      var projectKey = cmd.GetInt(0);
      var typicalKey = cmd.GetInt(1);
      var currentStation = cmd.GetDouble(2);
      var previousStation = cmd.GetDouble(3);
      var prevTemplateName = cmd.GetString(4);
      var finishedGradeOnly = cmd.GetInt(5);
      var applyLockedTemplates = cmd.GetInt(6);
      var nameWrapper = new SCS900DxfUnmanaged.CStringWrapper1(prevTemplateName);
      var result = SCS900DxfUnmanaged.TemplateEditor.GetPreviousTemplateStation(projectKey, typicalKey,
        currentStation, out previousStation, nameWrapper,
        finishedGradeOnly, applyLockedTemplates);

      cmd.SetDouble(3, previousStation);
      cmd.SetString(4, nameWrapper.GetText());

      return cmd.OutputToClient(result ? 1 : 0);
    }

    /// <summary>Gets whether a FinishedGradeTemplate exists for this typical.</summary>
    /// <param name="commands">The commands.</param>
    /// <returns></returns>
    public byte[] TE_FinishedGradeTemplateExists(byte[] commands)
    {
      // This is static and needs no held editor. The native result is an int and is returned
      // unchanged, so the client must interpret its values.
      var cmd = new IPCCommand((int)ProCommands.TE_FinishedGradeTemplateExists, commands);
      var projectKey = cmd.GetInt(0);
      var typicalKey = cmd.GetInt(1);
      var station = cmd.GetDouble(2);
      var borkMultipleTemplates = cmd.GetInt(3);
      var forceMarkerSliding = cmd.GetInt(4);
      var applyLockedTemplates = cmd.GetInt(5);

      var result = SCS900DxfUnmanaged.TemplateEditor.FinishedGradeTemplateExists(projectKey, typicalKey, station,
        borkMultipleTemplates, forceMarkerSliding, applyLockedTemplates);

      return cmd.OutputToClient(result);
    }

    /// <summary>Inserts a node at the specified point and assigns it a name.</summary>
    /// <param name="commands">The commands.</param>
    /// <returns></returns>
    public byte[] TE_InsertNode(byte[] commands)
    {
      // Node edits require an editor created earlier. Without one the reply is -1, which stays
      // distinguishable from the 0/1 result of the native call.
      var cmd = new IPCCommand((int)ProCommands.TE_InsertNode, commands);
      if (templateEditor == null)
        return cmd.OutputToClient(-1);

      var roadSide = cmd.GetInt(0);
      var nodeIndex = cmd.GetInt(1);
      var horizontalDistance = cmd.GetDouble(2);
      var verticalDistance = cmd.GetDouble(3);
      var name = cmd.GetString(4);

      // The int cast to ROAD_SIDE is not range-checked. Any int reaches the native editor as an
      // enum value.
      var returnVal = templateEditor.InsertNode((SCS900DxfUnmanaged.TemplateEditor.ROAD_SIDE)roadSide,
        nodeIndex, horizontalDistance, verticalDistance, new SCS900DxfUnmanaged.CStringWrapper1(name));

      return cmd.OutputToClient(returnVal ? 1 : 0);
    }

    /// <summary>Deletes a node from the template.</summary>
    /// <param name="commands">The commands.</param>
    /// <returns></returns>
    public byte[] TE_DeleteNode(byte[] commands)
    {
      var cmd = new IPCCommand((int)ProCommands.TE_DeleteNode, commands);
      if (templateEditor == null)
        return cmd.OutputToClient(-1);

      var roadSide = cmd.GetInt(0);
      var nodeIndex = cmd.GetInt(1);

      // The side and index are passed straight through. Bounds handling is left to the native
      // DeleteNode, whose boolean becomes 1 or 0.
      var returnVal = templateEditor.DeleteNode((SCS900DxfUnmanaged.TemplateEditor.ROAD_SIDE)roadSide,
        nodeIndex);

      return cmd.OutputToClient(returnVal ? 1 : 0);
    }

    /// <summary>Deletes the template.</summary>
    /// <param name="commands">The commands.</param>
    /// <returns></returns>
    public byte[] TE_DeleteTemplate(byte[] commands)
    {
      var cmd = new IPCCommand((int)ProCommands.TE_DeleteTemplate, commands);
      if (templateEditor == null)
        return cmd.OutputToClient(-1);

      // The native call returns nothing here, so the reply is 0 whenever an editor exists.
      templateEditor.DeleteTemplate();

      return cmd.OutputToClient(0);
    }

    /// <summary>Deletes all of the nodes from the collection.</summary>
    /// <param name="commands">The commands.</param>
    /// <returns></returns>
    public byte[] TE_DeleteNodes(byte[] commands)
    {
      var cmd = new IPCCommand((int)ProCommands.TE_DeleteNodes, commands);
      if (templateEditor == null)
        return cmd.OutputToClient(-1);

      // This clears the nodes of the held editor but keeps the editor itself. TE_Dispose is still
      // needed before a new editor can be created.
      templateEditor.DeleteNodes();

      return cmd.OutputToClient(0);
    }

    /// <summary>Sets the collection to its original state.</summary>
    /// <param name="commands">The commands.</param>
    /// <returns></returns>
    public byte[] TE_Reset(byte[] commands)
    {
      var cmd = new IPCCommand((int)ProCommands.TE_Reset, commands);
      if (templateEditor == null)
        return cmd.OutputToClient(-1);

      // This restores the editor's state through the native Reset, and the reply is 0 whenever an
      // editor exists.
      templateEditor.Reset();

      return cmd.OutputToClient(0);
    }

    /// <summary>Copies one side of the template to the other.</summary>
    /// <param name="commands">The commands.</param>
    /// <returns></returns>
    public byte[] TE_CopySide(byte[] commands)
    {
      var cmd = new IPCCommand((int)ProCommands.TE_CopySide, commands);
      if (templateEditor == null)
        return cmd.OutputToClient(-1);

      var roadSide = cmd.GetInt(0);
      // The side value chooses which side is copied. The native boolean is returned as 1 or 0, and
      // -1 is kept for a missing editor.
      var result = templateEditor.CopySide((SCS900DxfUnmanaged.TemplateEditor.ROAD_SIDE)roadSide);

      return cmd.OutputToClient(result ? 1 : 0);
    }

    /// <summary>Get the cut fill and coo slopes.</summary>
    /// <param name="commands">The commands.</param>
    /// <returns></returns>
    public byte[] TE_GetCutFillSlopes(byte[] commands)
    {
      var cmd = new IPCCommand((int)ProCommands.TE_GetCutFillSlopes, commands);
      if (templateEditor == null)
        return cmd.OutputToClient(-1);

      // All four values are out parameters of the native call, so what the client sent in slots 0
      // to 3 is overwritten. The slots act purely as return fields, and the reply code is 0 when
      // an editor exists.
      double cutSlope, fillSlope, cooSlope, fillCooSlope;
      cutSlope = cmd.GetDouble(0);
      fillSlope = cmd.GetDouble(1);
      cooSlope = cmd.GetDouble(2);
      fillCooSlope = cmd.GetDouble(3);

      templateEditor.GetCutFillSlopes(out cutSlope, out fillSlope, out cooSlope, out fillCooSlope);

      cmd.SetDouble(0, cutSlope);
      cmd.SetDouble(1, fillSlope);
      cmd.SetDouble(2, cooSlope);
      cmd.SetDouble(3, fillCooSlope);

      return cmd.OutputToClient(0);
    }
  }
}
