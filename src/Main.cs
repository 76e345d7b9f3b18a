// Entry point: runs _SmallBasicProgram._Main as the program's top-level statement.
_SmallBasicProgram._Main();
