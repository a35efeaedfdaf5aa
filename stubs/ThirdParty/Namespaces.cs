// Stand-ins for outside libraries: empty namespaces that the game names only in `using` lines.
