-- 014_Spectrosopie: the spectra libraries (IR, 1H NMR, UV-visible) and the spectroscopy exercises,
-- with the columns that SpectreIRDB, SpectreRMNDB, SpectreUVDB and ExerciceSpectroDB read and
-- ChimPackDB writes. The built-in spectra are written by the program's seeding (ChimPackDB.17-19);
-- the row below is an experimental spectrum that no code writes.
-- Enum columns hold the integer values of TYPE_SPECTRE (UV 0, IR 1, RMN 2), ORIGINE_SPECTRE
-- (NUMERISE 4) and FORMAT_SPECTRE (IMPORT_JDX 4: Data is JCAMP-DX text read by JDXParser.Decompile).
-- Min/Max in ppm (NMR), cm-1 (IR) or nm (UV); Frequence in MHz.

CREATE TABLE IF NOT EXISTS TableSpectresIR (
  Idx INTEGER PRIMARY KEY AUTOINCREMENT,
  Titre TEXT, Dossier TEXT, Auteur TEXT, Version INTEGER DEFAULT 0, Info TEXT, FlagExercice INTEGER DEFAULT 0,
  EnonceExercice TEXT, ReponseExercice TEXT, Cache TEXT,
  MolName TEXT, CAS TEXT, TypeSpectre INTEGER, OrigineSpectre INTEGER, FormatSpectre INTEGER,
  Min REAL DEFAULT 0, Max REAL DEFAULT 0, Delta REAL DEFAULT 0, Data BLOB
);

CREATE TABLE IF NOT EXISTS TableSpectresRMN (
  Idx INTEGER PRIMARY KEY AUTOINCREMENT,
  Titre TEXT, Dossier TEXT, Auteur TEXT, Version INTEGER DEFAULT 0, Info TEXT, FlagExercice INTEGER DEFAULT 0,
  EnonceExercice TEXT, ReponseExercice TEXT, Cache TEXT,
  MolName TEXT, CAS TEXT, TypeSpectre INTEGER, OrigineSpectre INTEGER, FormatSpectre INTEGER,
  Min REAL DEFAULT 0, Max REAL DEFAULT 0, Delta REAL DEFAULT 0, Data BLOB,
  Frequence REAL DEFAULT 0, Solvant TEXT, Points TEXT
);

CREATE TABLE IF NOT EXISTS TableSpectresUV (
  Idx INTEGER PRIMARY KEY AUTOINCREMENT,
  Titre TEXT, Dossier TEXT, Auteur TEXT, Version INTEGER DEFAULT 0, Info TEXT, FlagExercice INTEGER DEFAULT 0,
  EnonceExercice TEXT, ReponseExercice TEXT, Cache TEXT,
  MolName TEXT, CAS TEXT, TypeSpectre INTEGER, OrigineSpectre INTEGER, FormatSpectre INTEGER,
  Min REAL DEFAULT 0, Max REAL DEFAULT 0, Delta REAL DEFAULT 0, Data BLOB,
  MolEntry TEXT, FormatOrd TEXT, Concentration REAL DEFAULT 0, Conditions TEXT, Couleur TEXT,
  Red INTEGER DEFAULT 0, Green INTEGER DEFAULT 0, Blue INTEGER DEFAULT 0, Multiplicateur REAL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS TableExercicesSpectro (
  Idx INTEGER PRIMARY KEY AUTOINCREMENT,
  Titre TEXT, Dossier TEXT, Auteur TEXT, Version INTEGER DEFAULT 0, Info TEXT,
  EnonceExercice TEXT, InfoExercice TEXT, ReponseExercice TEXT, Cache TEXT,
  CASMol TEXT, SpectreIRName TEXT, SpectreRMNSimuleName TEXT, SpectreRMNExpName TEXT, SpectreUVName TEXT
);

-- Ethanol, 1H NMR at 400 MHz in CDCl3: CH3 triplet at 1.22 ppm and CH2 quartet at 3.69 ppm
-- (3J = 7.0 Hz), OH singlet at 2.61 ppm; line positions and relative intensities (3 H : 1 H : 2 H).
INSERT INTO TableSpectresRMN (Titre, Dossier, Auteur, Version, Info, FlagExercice, EnonceExercice, ReponseExercice, Cache,
  MolName, CAS, TypeSpectre, OrigineSpectre, FormatSpectre, Min, Max, Delta, Data, Frequence, Solvant, Points)
VALUES ('Ethanol (400 MHz, CDCl3)', 'Alcools', 'AD', 0,
  'Ethanol#NMR SPECTRUM#######PPM#RELATIVE ABUNDANCE#1#1#3.71625#1.2025#8#0.25#1.5#0.25#(XY..XY)####0#400#CDCl3',
  0, '', '', '', 'Ethanol', '64-17-5', 2, 4, 4, 0, 4.5, 0,
  '##TITLE=Ethanol
##JCAMP-DX=4.24
##DATA TYPE=NMR SPECTRUM
##XUNITS=PPM
##YUNITS=RELATIVE ABUNDANCE
##.OBSERVE FREQUENCY=400
##.SOLVENT NAME=CDCl3
##NPOINTS=8
##PEAK TABLE=(XY..XY)
3.71625 0.25
3.69875 0.75
3.68125 0.75
3.66375 0.25
2.61 1.0
1.2375 0.75
1.22 1.5
1.2025 0.75
##END=
', 400, 'CDCl3', '');
