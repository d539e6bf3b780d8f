-- The smallest data to try every job: session DEMO for logon ADMIN with the five rights, two classes,
-- three warehouses and one default.
INSERT INTO ZZLIVEBLOCK VALUES ('DEMO', 'ADMIN', 'en', 'S1', '', '', '', '', '', 50);
INSERT INTO ZZDOCSRIGHT VALUES ('UID02103B', 'ADMIN', 'ACCESS'), ('UID02103B', 'ADMIN', 'ADDNEW'),
  ('UID02103B', 'ADMIN', 'UPDATE'), ('UID02103B', 'ADMIN', 'DELETE'), ('UID02103B', 'ADMIN', 'SECURITY_CODE');
INSERT INTO CLASSTM VALUES ('A1', 'Raw materials'), ('B1', 'Finished goods');
INSERT INTO WHCDTBM VALUES ('W1', 'Main warehouse'), ('W2', 'North warehouse'), ('W3', 'South warehouse');
INSERT INTO ZZDEFAULT VALUES ('UID02103B', 'ACC_CODE01', '1100');
